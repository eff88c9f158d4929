/*
 * Builds tooltip text for equipment items as strings of styled fragments. Single stat lines come
 * from makespan calls, and extra attributes and the 灵魂锁链 section use inline [rrggbb]…[-] tags.
 * tip_make_equip_base reads an item and its definition, picks the wash bonus slot, and calls the
 * small line builders in a fixed order. Non-empty lines are joined with "<br>". The rune, ShenQi
 * and 灵魂锁链 builders each return their own block. The 灵魂锁链 part reads the two definition lists
 * stored by its setters, plus mMainCharacter and mMap to resolve the viewer's job.
 */
using System.Collections.Generic;

namespace InterMsg
{
	public partial class InterClient
	{
		#region
		/// <summary>
		/// Builds the luck line used for weapons. It differs from tip_make_equip_base_adv in three
		/// ways: a total of zero still produces a line ("+0"), a non-negative _add is folded into
		/// one total styled "i_value_add", and a negative _add shows only _value. For example,
		/// _value 3, _add 0 and plus 2 give "Luck: " + "+3" + "(+2)". A negative total returns "".
		/// </summary>
		private string tip_make_equip_base_adv_for_luck_weapon(
			string useColor, string domain, int _value, int _add,
			string unit = "", int plus = 0, int washadd = 0, string valueColor = null)
		{
			string show = "";
			// Uses >= rather than >, so a zero total still produces a line here.
			if (_value + _add >= 0) {
				show = makespan(useColor, domain + ": ");
				if (_add >= 0) {
					// valueColor overrides the style only when given; null falls back to
					// "i_value_add".
					show += makespan(valueColor ?? "i_value_add",
						string.Concat("+", _value + _add, unit));
				} else {
					show += makespan(valueColor ?? useColor,
						string.Concat("+", _value, unit));
				}

				// plus and washadd are summed into one bracketed suffix rather than shown
				// separately.
				if (plus > 0 || washadd > 0) {
					show += makespan("i_value_add",
						string.Concat(
						"(+", plus + washadd, unit, ")"));
				}
			}
			return show;
		}

		/// <summary>
		/// Builds one "domain: +value" line, and only when _value + _add is positive; otherwise it
		/// returns "". When _add is positive the base _value and the "(+_add)" bonus appear as
		/// separate spans. For example, _value 10, _add 4, plus 2 and washadd 1 give "domain: " +
		/// "+10" + "(+4)" + "(+3)". A zero or negative _add shows just _value, so a negative _add
		/// is never subtracted from the shown number.
		/// </summary>
		private string tip_make_equip_base_adv(
			string useColor, string domain, int _value, int _add,
			string unit = "", int plus = 0, int washadd = 0, string valueColor = null)
		{
			string show = "";
			if (_value + _add > 0) {
				show = makespan(useColor, domain + ": ");
				if (_add > 0) {
					show += makespan(valueColor ?? useColor,
						string.Concat("+", _value, unit));
					show += makespan("f29e0e",
						string.Concat("(+", _add, unit, ")"));
				} else {
					show += makespan(valueColor ?? useColor,
						string.Concat("+", _value, unit));
				}

				// The enhancement and wash extras are shown only as an added suffix; they are
				// never added into the main number.
				if (plus > 0 || washadd > 0) {
					show += makespan("f29e0e",
						string.Concat(
						"(+", plus + washadd, unit, ")"));
				}
			}
			return show;
		}

		/// <summary>
		/// Interleaves three label spans with two value spans, as param1 value1 param2 value2
		/// param3. Both values must be positive, otherwise the result is "".
		/// </summary>
		private string tip_make_equip_base_adv_2_param(
			string param1, int value1, string param2, int value2, string param3)
		{
			string show = "";
			if (value1 > 0 && value2 > 0) {
				show = makespan("i_domain_adv", param1)
					+ makespan("i_value_base", string.Concat(value1))
					+ makespan("i_domain_adv", param2)
					+ makespan("i_value_base", string.Concat(value2))
					+ makespan("i_domain_adv", param3);
			}
			return show;
		}

		/// <summary>
		/// Produces a plain "domain:total" string with no styling. With ChangeColor set it returns
		/// the sum even when that is zero or negative. Otherwise a non-positive sum gives "". The
		/// result depends only on domain, the sum of _value and _add, and ChangeColor.
		/// </summary>
		private string tip_make_equip_base_Effectiveness(
		string domain, int _value, int _add,
		int contrast_value, int contrast_add,
		bool ChangeColor)
		{
			string show = "";
			// The early return skips the positivity test, so comparison mode always yields a line.
			if (ChangeColor) {
				show = domain + ":" + (_value + _add);
				return show;
			}
			if (_value + _add > 0) {
				show = domain + ":" + (_value + _add);
			}
			return show;
		}

		/// <summary>
		/// Returns the single power line built from item.mComat_effectiveness. show starts empty,
		/// so no "&lt;br&gt;" is ever prefixed here. ChangeColor is forwarded in both branches, so
		/// a true flag yields a line even for zero power.
		/// </summary>
		private string tip_make_equip_ComatEffectiveness(InterItem item,
		InterItemDef item_define, InterItem item_contrast,
		InterItemDef item_define_contrast, bool ChangeColor)
		{
			string p = "";
			string show = "";
			// Comparison mode needs both the contrast item and its definition; if either is null
			// the plain branch is used.
			if (ChangeColor && item_contrast != null && item_define_contrast != null) {
				p = tip_make_equip_base_Effectiveness(PromptString.cItemTipPower,
					0, item.mComat_effectiveness,
					item_contrast.mComat_effectiveness, 0, ChangeColor);
				if (p.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += p;
				}
			} else {
				p = tip_make_equip_base_Effectiveness(PromptString.cItemTipPower,
					0, item.mComat_effectiveness, 0, 0, ChangeColor);
				if (p.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += p;
				}
			}
			return show;
		}

		/// <summary>
		/// Builds the main stat block of an equipment tooltip. It first picks which wash bonus
		/// applies, then emits lines in a fixed order: DC, MC, SC, luck, MaxHp, MaxMp, their
		/// percent forms, AC, MAC, accuracy, dodge, crit, anti-magic, anti-poison, and the three
		/// recovery rates. Each builder returns "" for values it should not show. A line is
		/// appended with a "&lt;br&gt;" separator only when it is non-empty and something precedes
		/// it. targetId selects between the main character's wash fields and another target's.
		/// </summary>
		private string tip_make_equip_base(
			InterItem item, InterItemDef item_define,
			InterItem item_contrast, InterItemDef item_define_contrast,
			bool ChangeColor, int targetId)
		{
			string show = "";
			string tip = "";
			// luck is only filled for plain equipment and stays 0 otherwise.
			int luck = 0;
			// Each wash slot defaults to zero; at most one of the twelve is set by the switch
			// below, and flags outside 0–11 leave all of them zero.
			int wash_dc = 0;
			int wash_dc_max = 0;
			int wash_mc = 0;
			int wash_mc_max = 0;
			int wash_sc = 0;
			int wash_sc_max = 0;
			int wash_ac = 0;
			int wash_ac_max = 0;
			int wash_mac = 0;
			int wash_mac_max = 0;
			int wash_maxhp_fix = 0;
			int wash_maxmp_fix = 0;
			// A targetId of -1 is treated like the main character, so the mWashPray fields are
			// read; any other id reads the lower-case washpray fields of the item instead.
			if (targetId == mMainCharacter.mID || targetId == -1) {
				// The flag picks which stat receives the whole wash amount. For example, flag 3
				// with an add of 5 sets only wash_mc_max to 5, which is then added to item.mAddMC
				// for the MC line.
				switch (item.mWashPrayflags) {
				case 0:
					wash_dc = item.mWashPrayAdd;
					break;
				case 1:
					wash_dc_max = item.mWashPrayAdd;
					break;
				case 2:
					wash_mc = item.mWashPrayAdd;
					break;
				case 3:
					wash_mc_max = item.mWashPrayAdd;
					break;
				case 4:
					wash_sc = item.mWashPrayAdd;
					break;
				case 5:
					wash_sc_max = item.mWashPrayAdd;
					break;
				case 6:
					wash_ac = item.mWashPrayAdd;
					break;
				case 7:
					wash_ac_max = item.mWashPrayAdd;
					break;
				case 8:
					wash_mac = item.mWashPrayAdd;
					break;
				case 9:
					wash_mac_max = item.mWashPrayAdd;
					break;
				case 10:
					wash_maxhp_fix = item.mWashPrayAdd;
					break;
				case 11:
					wash_maxmp_fix = item.mWashPrayAdd;
					break;
				}
			} else {
				switch (item.washprayflags) {
				case 0:
					wash_dc = item.washprayadd;
					break;
				case 1:
					wash_dc_max = item.washprayadd;
					break;
				case 2:
					wash_mc = item.washprayadd;
					break;
				case 3:
					wash_mc_max = item.washprayadd;
					break;
				case 4:
					wash_sc = item.washprayadd;
					break;
				case 5:
					wash_sc_max = item.washprayadd;
					break;
				case 6:
					wash_ac = item.washprayadd;
					break;
				case 7:
					wash_ac_max = item.washprayadd;
					break;
				case 8:
					wash_mac = item.washprayadd;
					break;
				case 9:
					wash_mac_max = item.washprayadd;
					break;
				case 10:
					wash_maxhp_fix = item.washprayadd;
					break;
				case 11:
					wash_maxmp_fix = item.washprayadd;
					break;
				}
			}

			// Comparison mode needs ChangeColor plus both contrast objects, and passes the
			// contrast definition's values to the contrastColor builders. Otherwise the else
			// branch builds the same lines without contrast.
			if (ChangeColor && item_contrast != null && item_define_contrast != null) {
				// The min-side wash slot is passed next to the definition minimum, and the
				// max-side slot is folded into the item's add value. The upgrade value plus
				// get_equip_plus_attr forms the enhancement extra.
				tip = tip_make_equip_contrastColor(PromptString.cItemTipDC,
					item_define.mDC, wash_dc,
					item_define.mDCMax, item.mAddDC + wash_dc_max,
					item.mUpdDC + get_equip_plus_attr(item, item_define, "mDCMax"),
					item_define_contrast.mDCMax,
					PromptString.cColorValueBaseNew);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_contrastColor(PromptString.cItemTipMC,
					item_define.mMC, wash_mc,
					item_define.mMCMax, item.mAddMC + wash_mc_max,
					item.mUpdMC + get_equip_plus_attr(item, item_define, "mMCMax"),
					item_define_contrast.mMCMax,
					PromptString.cColorValueBaseNew);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_contrastColor(PromptString.cItemTipSC,
					item_define.mSC, wash_sc,
					item_define.mSCMax, item.mAddSC + wash_sc_max,
					item.mUpdSC + get_equip_plus_attr(item, item_define, "mSCMax"),
					item_define_contrast.mSCMax,
					PromptString.cColorValueBaseNew);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				// Luck lines appear only for equipment that is not magic equipment, a gem stone or
				// YuanShen equipment.
				if (InterItemDef.IsEquipment(item.mTypeID) &&
					!InterItemDef.IsMagicEquipment(item.mTypeID) &&
					!InterItemDef.IsGemStone(item.mTypeID) &&
					!InterItemDef.IsYuanShenEquip(item.mTypeID)) {
					// Net luck is definition luck plus item luck minus curse. For example, 2 + 1 -
					// 5 gives -2, which takes the else-if path below and shows under the Unluck
					// label with magnitude 2.
					luck = item_define.mLuck + item.mLuck - item_define.mCurse;
					int luck_contrast = item_define_contrast.mLuck
						+ item_contrast.mLuck
						- item_define_contrast.mCurse;
					if (luck >= 0) {
						// Weapons with non-negative luck use the weapon variant, which still shows
						// a line when luck is exactly zero.
						if (InterItemDef.IsWeapon(item.mTypeID)) {
							tip = tip_make_equip_base_adv_contrastColor_for_luck_weapon(
								PromptString.cColorValueAdv,
								PromptString.cItemTipLuck, luck, 0, item_contrast.mLuck,
								"", get_equip_plus_attr(item, item_define, "mLuck"), 0);
							if (tip.Length > 0) {
								if (show.Length > 0)
									show += "<br>";
								show += tip;
							}
						} else {
							tip = tip_make_equip_base_adv_contrastColor(
								PromptString.cColorValueAdv,
								PromptString.cItemTipLuck, luck, 0, item_contrast.mLuck,
								"", get_equip_plus_attr(item, item_define, "mLuck"), 0);
							if (tip.Length > 0) {
								if (show.Length > 0)
									show += "<br>";
								show += tip;
							}
						}
					} else if (luck < 0) {
						// The sign is flipped on both the item's and the contrast item's luck, so
						// the Unluck line compares positive magnitudes.
						tip = tip_make_equip_base_adv_contrastColor(
							PromptString.cColorValueAdv,
							PromptString.cItemTipUnluck, -luck, 0,
							-luck_contrast, "", get_equip_plus_attr(item,
							item_define, "mLuck"), 0);
						if (tip.Length > 0) {
							if (show.Length > 0)
								show += "<br>";
							show += tip;
						}
					}
				}
				// The flat MaxHp line is the only place where wash_maxhp_fix enters; it joins the
				// enhancement value as a bracketed extra.
				tip = tip_make_equip_base_adv_contrastColor(
					PromptString.cColorValueBaseNew,
					PromptString.cItemTipMaxHp, item_define.mMaxHp,
					item.mAddHp, item_define_contrast.mMaxHp, "",
					get_equip_plus_attr(item, item_define, "MaxHP"),
					wash_maxhp_fix);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv_contrastColor(
					PromptString.cColorValueBaseNew,
					PromptString.cItemTipMaxMp, item_define.mMaxMp, item.mAddMp,
					item_define_contrast.mMaxMp, "",
					get_equip_plus_attr(item, item_define, "MaxMP"),
					wash_maxmp_fix);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				// These percent lines reuse the MaxHp and MaxMp labels and tell flat from percent
				// only by the "%" unit.
				tip = tip_make_equip_base_adv_contrastColor(
					PromptString.cColorValueBaseNew,
					PromptString.cItemTipMaxHp, item_define.mMaxHpPres, 0,
					item_define_contrast.mMaxHpPres, "%",
					get_equip_plus_attr(item, item_define, "MaxHPPres"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv_contrastColor(
					PromptString.cColorValueBaseNew,
					PromptString.cItemTipMaxMp, item_define.mMaxMpPres, 0,
					item_define_contrast.mMaxMpPres, "%",
					get_equip_plus_attr(item, item_define, "MaxMPPres"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}

				tip = tip_make_equip_contrastColor(PromptString.cItemTipAC,
					item_define.mAC, wash_ac,
					item_define.mACMax, item.mAddAC + wash_ac_max,
					item.mUpdAC + get_equip_plus_attr(item, item_define, "mACMax"),
					item_define_contrast.mACMax,
					PromptString.cColorValueBaseNew);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_contrastColor(PromptString.cItemTipMAC,
					item_define.mMAC, wash_mac,
					item_define.mMACMax, item.mAddMAC + wash_mac_max,
					item.mUpdMAC + get_equip_plus_attr(item, item_define, "mMACMax"),
					item_define_contrast.mMACMax,
					PromptString.cColorValueBaseNew);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				// Accuracy and dodge add the item's own P-prefixed bonus to the definition value
				// before display, on both the item and the contrast side.
				tip = tip_make_equip_base_adv_contrastColor(
					PromptString.cColorValueAdv, PromptString.cItemTipAcc,
					item_define.mAccuracy + item.mPAccuracy, 0,
					item_define_contrast.mAccuracy + item_contrast.mPAccuracy, "",
					get_equip_plus_attr(item, item_define, "Accuracy"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv_contrastColor(
					PromptString.cColorValueAdv, PromptString.cItemTipDodge,
					item_define.mDodge + item.mPDodge, 0,
					item_define_contrast.mDodge + item_contrast.mPDodge, "",
					get_equip_plus_attr(item, item_define, "Dodge"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				// Crit rate is read from the item itself, not the definition, and is skipped
				// entirely when zero or negative.
				if (item.mCritRate > 0) {
					tip = tip_make_equip_base_adv_contrastColor(
						PromptString.cColorValueAdv, PromptString.cItemCriteRate,
						item.mCritRate, 0, item_contrast.mCritRate, "", 0, 0);
					if (tip.Length > 0) {
						if (show.Length > 0)
							show += "<br>";
						show += tip;
					}
				}
				// Anti-magic is shown as a percent of mMaxMagicAnti; for example 3 of 10 shows 30%.
				// mMaxMagicAnti must not be zero.
				tip = tip_make_equip_base_adv_contrastColor(
					PromptString.cColorValueBaseNew, PromptString.cItemTipMDodge,
					item_define.mAntiMagic * 100 / mMaxMagicAnti, 0,
					item_define_contrast.mAntiMagic * 100 / mMaxMagicAnti, "%",
					get_equip_plus_attr(item, item_define, "AntiMagic") * 100 / mMaxMagicAnti, 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				// Anti-poison is scaled by 10 to form a percent. For example, 3 shows as 30%, and
				// the enhancement value is scaled the same way.
				tip = tip_make_equip_base_adv_contrastColor(
					PromptString.cColorValueBaseNew,
					PromptString.cItemTipPosionDodge,
					item_define.mAntiPoison * 10, 0,
					item_define_contrast.mAntiPoison * 10, "%",
					get_equip_plus_attr(item, item_define, "AntiPosion") * 10, 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv_contrastColor(
					PromptString.cColorValueBaseNew,
					PromptString.cItemTipHpRecover,
					item_define.mHpRecover, 0,
					item_define_contrast.mHpRecover, "%",
					get_equip_plus_attr(item, item_define, "HpRecover"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv_contrastColor(
					PromptString.cColorValueBaseNew, PromptString.cItemTipMPRecover,
					item_define.mMpRecover, 0,
					item_define_contrast.mMpRecover, "%",
					get_equip_plus_attr(item, item_define, "MpRecover"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv_contrastColor(
					PromptString.cColorValueBaseNew,
					PromptString.cItemTipPosionRecover,
					item_define.mPoisonRecover, 0,
					item_define_contrast.mPoisonRecover, "%",
					get_equip_plus_attr(item, item_define, "PosionRecover"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
			} else {
				// This non-comparison path repeats the same line order, using the plain builders.
				tip = tip_make_equip_base_base(PromptString.cItemTipDC,
					item_define.mDC, wash_dc,
					item_define.mDCMax, item.mAddDC + wash_dc_max,
					item.mUpdDC + get_equip_plus_attr(item, item_define, "mDCMax"),
					PromptString.cColorValueBaseNew);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_base(PromptString.cItemTipMC,
					item_define.mMC, wash_mc,
					item_define.mMCMax, item.mAddMC + wash_mc_max,
					item.mUpdMC + get_equip_plus_attr(item, item_define, "mMCMax"),
					PromptString.cColorValueBaseNew);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_base(PromptString.cItemTipSC,
					item_define.mSC, wash_sc,
					item_define.mSCMax, item.mAddSC + wash_sc_max,
					item.mUpdSC + get_equip_plus_attr(item, item_define, "mSCMax"),
					PromptString.cColorValueBaseNew);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				if (InterItemDef.IsEquipment(item.mTypeID) &&
					!InterItemDef.IsMagicEquipment(item.mTypeID) &&
					!InterItemDef.IsGemStone(item.mTypeID) &&
					!InterItemDef.IsYuanShenEquip(item.mTypeID)) {
					// Same net luck formula as the comparison path; the sign decides between the
					// Luck and Unluck labels.
					luck = item_define.mLuck + item.mLuck - item_define.mCurse;
					if (luck >= 0) {
						if (InterItemDef.IsWeapon(item.mTypeID)) {
							tip = tip_make_equip_base_adv_for_luck_weapon(
								PromptString.cColorValueAdv,
								PromptString.cItemTipLuck,
								luck, 0, "", get_equip_plus_attr(item, item_define, "mLuck"), 0);
							if (tip.Length > 0) {
								if (show.Length > 0)
									show += "<br>";
								show += tip;
							}
						} else {
							tip = tip_make_equip_base_adv(
								PromptString.cColorValueAdv, PromptString.cItemTipLuck,
								luck, 0, "", get_equip_plus_attr(item, item_define, "mLuck"), 0);
							if (tip.Length > 0) {
								if (show.Length > 0)
									show += "<br>";
								show += tip;
							}
						}
					} else if (luck < 0) {
						tip = tip_make_equip_base_adv(
							PromptString.cColorValueAdv, PromptString.cItemTipUnluck,
							-luck, 0, "", get_equip_plus_attr(item, item_define, "mLuck"), 0);
						if (tip.Length > 0) {
							if (show.Length > 0)
								show += "<br>";
							show += tip;
						}
					}
				}
				// Hp and Mp add the item's own add value as a separately shown bonus, and the wash
				// fix as part of the bracketed extra.
				tip = tip_make_equip_base_adv(
					PromptString.cColorValueBaseNew, PromptString.cItemTipMaxHp,
					item_define.mMaxHp, item.mAddHp, "", get_equip_plus_attr(item, item_define, "MaxHP"), wash_maxhp_fix);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv(
					PromptString.cColorValueBaseNew, PromptString.cItemTipMaxMp,
					item_define.mMaxMp, item.mAddMp, "", get_equip_plus_attr(item, item_define, "MaxMP"), wash_maxmp_fix);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv(
					PromptString.cColorValueBaseNew,
					PromptString.cItemTipMaxHp,
					item_define.mMaxHpPres, 0, "%", get_equip_plus_attr(item, item_define, "MaxHPPres"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv(
					PromptString.cColorValueBaseNew,
					PromptString.cItemTipMaxMp,
					item_define.mMaxMpPres, 0, "%", get_equip_plus_attr(item, item_define, "MaxMPPres"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}

				tip = tip_make_equip_base_base(
					PromptString.cItemTipAC, item_define.mAC, wash_ac,
					item_define.mACMax, item.mAddAC + wash_ac_max,
					item.mUpdAC + get_equip_plus_attr(item, item_define, "mACMax"),
					PromptString.cColorValueBaseNew);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_base(
					PromptString.cItemTipMAC, item_define.mMAC, wash_mac,
					item_define.mMACMax, item.mAddMAC + wash_mac_max,
					item.mUpdMAC + get_equip_plus_attr(item, item_define, "mMACMax"),
					PromptString.cColorValueBaseNew);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv(
					PromptString.cColorValueAdv,
					PromptString.cItemTipAcc,
					item_define.mAccuracy + item.mPAccuracy, 0, "", get_equip_plus_attr(item, item_define, "Accuracy"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv(
					PromptString.cColorValueAdv, PromptString.cItemTipDodge,
					item_define.mDodge + item.mPDodge, 0, "", get_equip_plus_attr(item, item_define, "Dodge"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				if (item.mCritRate > 0) {
					tip = tip_make_equip_base_adv(
						PromptString.cColorValueAdv,
						PromptString.cItemCriteRate,
						item.mCritRate, 0, "", 0, 0);
					if (tip.Length > 0) {
						if (show.Length > 0)
							show += "<br>";
						show += tip;
					}
				}
				// Integer division truncates. For example, 1 * 100 / 3 shows 33%, and the same
				// divisor applies to the enhancement value.
				tip = tip_make_equip_base_adv(
					PromptString.cColorValueBaseNew, PromptString.cItemTipMDodge,
					item_define.mAntiMagic * 100 / mMaxMagicAnti, 0, "%", get_equip_plus_attr(item, item_define, "AntiMagic") * 100 / mMaxMagicAnti, 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv(
					PromptString.cColorValueBaseNew,
					PromptString.cItemTipPosionDodge,
					item_define.mAntiPoison * 10, 0, "%", get_equip_plus_attr(item, item_define, "AntiPosion") * 10, 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv(
					PromptString.cColorValueBaseNew, PromptString.cItemTipHpRecover,
					item_define.mHpRecover, 0, "%", get_equip_plus_attr(item, item_define, "HpRecover"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv(
					PromptString.cColorValueBaseNew,
					PromptString.cItemTipMPRecover,
					item_define.mMpRecover, 0, "%", get_equip_plus_attr(item, item_define, "MpRecover"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
				tip = tip_make_equip_base_adv(
					PromptString.cColorValueBaseNew,
					PromptString.cItemTipPosionRecover,
					item_define.mPoisonRecover, 0, "%", get_equip_plus_attr(item, item_define, "PosionRecover"), 0);
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
			}
			return show;
		}

		/// <summary>
		/// Lists the item's extra attributes as tagged lines, grouped so that main attributes
		/// (IsMainAtt) come first, then a "&lt;br&gt;", then the others. Within a group, the order
		/// follows the enumeration order of mExtraAttr. An attribute whose mapping type equals
		/// itself shows as "+value". Otherwise it shows as a "value1-value2" range, with its
		/// partner read from the same dictionary.
		/// </summary>
		private string tip_make_equip_base_rune(InterItem item, InterItemDef item_define)
		{
			string show = "";
			string color_show = "";
			string show_main = "";
			string show_other = "";
			string value1 = "";
			string value2 = "";

			// Keys are cast to ExtraType, so every key in mExtraAttr is expected to be a value of
			// that enum.
			foreach (KeyValuePair<int, string> pair in item.mExtraAttr)
			{
				InterItemExtraInfo.ExtraType type = 
					(InterItemExtraInfo.ExtraType)pair.Key;
				InterItemExtraInfo.ExtraType mappingType = 
					InterItemExtraInfo.GetMappingType(type);
				// Types that map to Null are skipped. This includes the partner half of a range,
				// so each range is listed once.
				if (mappingType != InterItemExtraInfo.ExtraType.Null)
				{
					float temp1 = 0.0f, temp2 = 0.0f;
					// Percent-typed values are stored in tenths. For example, "125" becomes
					// "12.5%". The division by 10 is done in float so a fraction is kept.
					if (InterItemExtraInfo.TypeUnitIsPer(type)) {
						if (float.TryParse(pair.Value, out temp1))
							value1 = (temp1/10f).ToString() + "%";
					} else {
						value1 = pair.Value;
					}

					// A missing partner leaves partner null; the ContainsKey checks below show "-?".
					string partner;
					// TryGetValue leaves partner null when the mapping type is absent.
					item.mExtraAttr.TryGetValue((int)mappingType, out partner);
					if (InterItemExtraInfo.TypeUnitIsPer(mappingType)) {
						if (float.TryParse(partner, out temp2))
							value2 = (temp2/10f).ToString() + "%";
					} else {
						value2 = partner;
					}

					// The main and other groups differ only in their tag colour and in which
					// accumulator they go to.
					if (InterItemExtraInfo.IsMainAtt(type, item_define))
					{
						// A type that maps to itself is a single value, so value2 is not used on
						// this path.
						if (mappingType == type)
							color_show = "[d80bd6]" + InterItemExtraInfo.ExtraTypeName[type] + ": +" + value1 + "[-]";
						else if (item.mExtraAttr.ContainsKey((int)mappingType))
							color_show = "[d80bd6]" + InterItemExtraInfo.ExtraTypeName[type] + ": " + value1 + "-" + value2 + "[-]";
                        else
                            color_show = "[d80bd6]" + InterItemExtraInfo.ExtraTypeName[type] + ": " + value1 + "-?" + "[-]";

						if (color_show.Length > 0) {
							if (show_main.Length > 0)
								show_main += "<br>";
							show_main += color_show;
						}
					}
					else
					{
						if (mappingType == type)
							color_show = "[00b1ff]" + InterItemExtraInfo.ExtraTypeName[type] + ": +" + value1 + "[-]";
						else if (item.mExtraAttr.ContainsKey((int)mappingType))
							color_show = "[00b1ff]" + InterItemExtraInfo.ExtraTypeName[type] + ": " + value1 + "-" + value2 + "[-]";
                        else
                            color_show = "[00b1ff]" + InterItemExtraInfo.ExtraTypeName[type] + ": " + value1 + "-?" + "[-]";

						if (color_show.Length > 0) {
							if (show_other.Length > 0)
								show_other += "<br>";
							show_other += color_show;
						}
					}
				}
			}

			// The separator is added only when main lines exist, so an item with only other
			// attributes has no leading break.
			if (show_main.Length > 0)
				show_main += "<br>";
			show = show_main + show_other;
			return show;
		}

		/// <summary>
		/// Returns the definition's mDesp2 text unchanged, or "" when it is null or empty.
		/// </summary>
		private string tip_make_equip_ShenQi(InterItemDef item_define)
		{
			string show = "";
			if (item_define.mDesp2 != null && item_define.mDesp2.Length > 0) {
				show = item_define.mDesp2;
			}
			return show;
		}
		#endregion

		#region 灵魂锁链
		/// <summary>
		/// Stores the list searched by LingHunSuoLianBuildNeed. It must be set before any 灵魂锁链
		/// tooltip is built, because foreach over a null list throws.
		/// </summary>
		public void SetLingHunSuoLianDefList(List<LingHunSuoLianDef> list)
		{
			lingHunSuoLianDefList = list;
		}
		/// <summary>
		/// Stores the list searched by LingHunSuoLianGetMax, which has the same set-before-use
		/// requirement.
		/// </summary>
		public void SetLingHunSuoLianMaxDefList(List<LingHunSuoLianMaxDef> list)
		{
			lingHunSuoLianMaxDefList = list;
		}

		/// <summary>
		/// Finds the maximum value for this item's position and returns it formatted by
		/// LingHunSuoLianBuildValueStr, or "" when no entry matches. The first entry whose group,
		/// flag and position all match wins.
		/// </summary>
		string LingHunSuoLianGetMax(InterItem it, InterItemDef itemDef)
		{
			// Group comes from the last four digits of SubType, shifted so that 1000 becomes 1.
			// For example, SubType 1005 gives 1005 - 1000 + 1 = 6.
			int group = itemDef.SubType % 10000 - 1000 + 1;
			// Only the low three digits of rankAttrFlag identify the attribute. For example, 3107
			// gives 107; the thousands digit is the element read by LingHunSuoLianGetPre.
			int flag = it.rankAttrFlag % 1000;
			int selfPos = InterItemDef.GetEquipPosition(itemDef.mTypeID);
			foreach (LingHunSuoLianMaxDef def in lingHunSuoLianMaxDefList)
			{
				if (def.group == group && def.flag == flag && def.valueDic.ContainsKey(selfPos))
				{
					return LingHunSuoLianBuildValueStr(it.rankAttrFlag, def.valueDic[selfPos]);
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Builds the activation requirement line from the first definition whose selfPos equals
		/// this item's equip position. It returns "" if none matches. The element prefix from
		/// LingHunSuoLianGetPre goes in front of needName.
		/// </summary>
		string LingHunSuoLianBuildNeed(InterItem it)
		{
			LingHunSuoLianDef targetDef = null;
			int selfPos = InterItemDef.GetEquipPosition(it.mTypeID);
			foreach (LingHunSuoLianDef def in lingHunSuoLianDefList)
			{
				if (def.selfPos == selfPos)
				{
					targetDef = def;
					break;
				}
			}
			if (targetDef == null)
            {
                return string.Empty;
            }
			return "[fcebc6]激活需要:" + LingHunSuoLianGetPre(it.rankAttrFlag) + targetDef.needName + "[-]";
		}

		/// <summary>
		/// Maps the thousands digit of rankAttrFlag to one of five tagged element labels. For
		/// example, 3107 gives 3. Digits outside 1–5 give "".
		/// </summary>
		string LingHunSuoLianGetPre(int rankAttrFlag)
		{
			int element = rankAttrFlag / 1000;
			switch (element)
			{
			case 1:
				return "[FFFF00]金属性[-]";
			case 2:
				return "[00FF00]木属性[-]";
			case 3:
				return "[0084FF]水属性[-]";
			case 4:
				return "[FF0000]火属性[-]";
			case 5:
				return "[844200]土属性[-]";
			default:
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns the label text for the attribute in the low three digits. Codes 101 and 102 also
		/// depend on job; only 100, 101 and 102 produce text, so an unknown job such as -1 gives
		/// "". Codes outside 101–116 give "".
		/// </summary>
		string LingHunSuoLianGetDesc(int rankAttrFlag, int job)
		{
			rankAttrFlag %= 1000;
			switch (rankAttrFlag)
			{
			case 101: // 物攻魔攻道攻 攻击上限
				switch (job) {
                case 100:
                    return "最大物攻增加:";
                case 101:
                    return "最大魔攻增加:";
                case 102:
                    return "最大道攻增加:";
                default:
                    return string.Empty;
				}
			case 102: // 物攻魔攻道攻
				switch (job) {
				case 100:
					return "物攻增加:";
				case 101:
					return "魔攻增加:";
				case 102:
					return "道攻增加:";
				default:
					return string.Empty;
				}
			case 103:
				return "生命增加:";
			case 104:
				return "魔法增加:";
			case 105:
				return "物理防御增加:";
			case 106:
				return "魔法防御增加:";
			case 107:
				return "忽视目标物防:";
			case 108:
				return "忽视目标魔防:";
			case 109:
				return "终极技能伤害增加:";
			case 110:
				return "物攻伤害减免:";
			case 111:
				return "魔攻伤害减免:";
			case 112:
				return "反射伤害:";
			case 113:
				return "暴击几率增加:";
			case 114:
				return "暴击伤害:";
			case 115:
				return "对怪物伤害增加:";
			case 116:
				return "增加伤害:";
			default:
				return string.Empty;
			}
		}

		/// <summary>
		/// Codes 101–116 store values in tenths of a percent. For example, 150 becomes "15%" and
		/// 155 becomes "15.50%", because "#0.00" always prints two decimals. Any other code prints
		/// the raw integer.
		/// </summary>
		string LingHunSuoLianBuildValueStr(int rankAttrFlag, int rankValue)
		{
			rankAttrFlag %= 1000;
			switch (rankAttrFlag)
			{
			case 101: // 物魔道攻击上限
			case 102: // 物魔道攻击下限
			case 103:
			case 104:
			case 105:
			case 106:
			case 107:
			case 108:
			case 109: // 增伤
			case 110: // 减免
			case 111: // 减免
			case 112:
			case 113:
			case 114:
			case 115:
			case 116:
				// The whole-number test picks the format without decimals, so round values show no
				// ".00".
				if (rankValue % 10 == 0)
				{
                    return (rankValue / 10.0f).ToString("#0") + "%";
				}
				else
				{
                    return (rankValue / 10.0f).ToString("#0.00") + "%";
				}
			default:
				return rankValue.ToString();
			}
		}

		/// <summary>
		/// Builds the whole 灵魂锁链 block: a header with the active state, a value line with the
		/// maximum in parentheses, and the requirement line. An item whose SubType is in 1000–1999
		/// but has no rank attribute gets a fixed placeholder. Any other item without a positive
		/// rankAttrFlag gets "".
		/// </summary>
		string tip_make_ling_hun_suo_lian(InterItem it, InterItemDef itemDef, int targetId)
        {
			// This check must run before the rankAttrFlag <= 0 test, otherwise such items would
			// return "" instead of the placeholder.
			if (1000 <= itemDef.SubType && itemDef.SubType < 2000 && it.rankAttrFlag == 0) {
				return "[fdf7dd][灵魂锁链][-]\n[fcebc6]?????[-]";
			}

			int activeFlag = it.activeFlag;
			int rankAttrFlag = it.rankAttrFlag;
			int rankValue = it.rankValue;
			if (rankAttrFlag <= 0)
				return string.Empty;

			string str = "[fdf7dd][灵魂锁链";
			// Only an activeFlag of exactly 1 counts as active; any other value gets the inactive
			// header and grey value line.
			if (activeFlag == 1)
            {
                str += "[00ff00](已激活)[-]][-]\n";
            }
            else
            {
                str += "[666666](未激活)[-]][-]\n";
            }

			// The job stays -1 when the target is neither the main character nor a known entry in
			// mMap.mMiniGhosts, so job-dependent labels come out empty.
			int job = -1;
			if (targetId == mMainCharacter.mID || targetId == -1)
            {
                job = mMainCharacter.mJob;
            }
            else if (mMap.mMiniGhosts.ContainsKey((uint)targetId))
            {
                job = mMap.mMiniGhosts[(uint)targetId].mGhostJob;
            }

			// For example, rankAttrFlag 3107 with rankValue 50 gives the label for 107 followed by
			// "5%". The next line then appends "(max)", or "()" when no max entry matches.
			string value = LingHunSuoLianGetDesc(rankAttrFlag, job) + LingHunSuoLianBuildValueStr(rankAttrFlag, rankValue);
			value += "(" + LingHunSuoLianGetMax(it, itemDef) + ")";
			if (activeFlag == 1)
			{
				value = "[fcebc6]" + value + "[-]\n";
			}
			else
			{
				value = "[666666]" + value + "[-]\n";
			}
			str += value;
			// The requirement line is appended last and has no trailing newline; it is empty when
			// no definition matches this position.
			str += LingHunSuoLianBuildNeed(it);
			return str;
		}
        #endregion
    }
}

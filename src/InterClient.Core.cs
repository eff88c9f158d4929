using System.Collections.Generic;

namespace InterMsg
{
	public partial class InterClient
	{
		public InterCharacter mMainCharacter;
		public InterMap mMap = new InterMap();
		/// <summary>
		/// The anti-magic value that counts as 100%.
		/// </summary>
		public int mMaxMagicAnti = 10;
		List<LingHunSuoLianDef> lingHunSuoLianDefList = new List<LingHunSuoLianDef>();
		List<LingHunSuoLianMaxDef> lingHunSuoLianMaxDefList = new List<LingHunSuoLianMaxDef>();

		/// <summary>
		/// The whole tooltip of an equipment item: combat power, base stats, extra attributes,
		/// soul chain and ShenQi text, the non-empty ones joined with "<br>". targetId is the
		/// owner, -1 for the main character.
		/// </summary>
		public string tip_make_equip(InterItem item, InterItemDef item_define,
			InterItem item_contrast, InterItemDef item_define_contrast,
			bool ChangeColor, int targetId)
		{
			string show = "";
			string[] tips = {
				tip_make_equip_ComatEffectiveness(item, item_define, item_contrast, item_define_contrast, ChangeColor),
				tip_make_equip_base(item, item_define, item_contrast, item_define_contrast, ChangeColor, targetId),
				tip_make_equip_base_rune(item, item_define),
				tip_make_ling_hun_suo_lian(item, item_define, targetId),
				tip_make_equip_ShenQi(item_define),
			};
			foreach (string tip in tips) {
				if (tip.Length > 0) {
					if (show.Length > 0)
						show += "<br>";
					show += tip;
				}
			}
			return show;
		}

		string makespan(string color, string text)
		{
			return "<span class='" + color + "'>" + text + "</span>";
		}

		/// <summary>
		/// The plus bonus of the named attribute at the item's plus level, or 0.
		/// </summary>
		int get_equip_plus_attr(InterItem item, InterItemDef item_define, string name)
		{
			Dictionary<string, int> attrs;
			int value;
			if (item.mPlusLevel > 0 && item_define.mPlusAttr.TryGetValue(item.mPlusLevel, out attrs)
				&& attrs.TryGetValue(name, out value))
				return value;
			return 0;
		}

		/// <summary>
		/// A rise colour when value is higher than contrastValue, a fall colour when lower, and
		/// null when they are equal.
		/// </summary>
		string tip_make_contrast_color(int value, int contrastValue)
		{
			if (value > contrastValue)
				return "00ff00";
			if (value < contrastValue)
				return "ff0000";
			return null;
		}

		private string tip_make_equip_base_base(string domain, int min, int minAdd,
			int max, int maxAdd, int upd, string color)
		{
			return tip_make_equip_contrastColor(domain, min, minAdd, max, maxAdd, upd, max, color);
		}

		/// <summary>
		/// The range row "domain: min-max", empty when both ends are 0, with "(+upd)" after it
		/// when upd is positive. The range is coloured by comparing max with contrastMax.
		/// </summary>
		private string tip_make_equip_contrastColor(string domain, int min, int minAdd,
			int max, int maxAdd, int upd, int contrastMax, string color)
		{
			string show = "";
			if (min + minAdd != 0 || max + maxAdd != 0) {
				show = makespan(color, domain + ": ");
				show += makespan(tip_make_contrast_color(max, contrastMax) ?? color,
					string.Concat(min + minAdd, "-", max + maxAdd));
				if (upd > 0) {
					show += makespan("f29e0e", string.Concat("(+", upd, ")"));
				}
			}
			return show;
		}

		private string tip_make_equip_base_adv_contrastColor(
			string useColor, string domain, int _value, int _add, int contrast_value,
			string unit = "", int plus = 0, int washadd = 0)
		{
			return tip_make_equip_base_adv(useColor, domain, _value, _add, unit, plus, washadd,
				tip_make_contrast_color(_value, contrast_value));
		}

		private string tip_make_equip_base_adv_contrastColor_for_luck_weapon(
			string useColor, string domain, int _value, int _add, int contrast_value,
			string unit = "", int plus = 0, int washadd = 0)
		{
			return tip_make_equip_base_adv_for_luck_weapon(useColor, domain, _value, _add, unit, plus, washadd,
				tip_make_contrast_color(_value, contrast_value));
		}
	}
}

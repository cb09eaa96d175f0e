// Replacement for the ArabicSupport library, which is not to be had here: reshapes Arabic text
// for a left-to-right renderer. Each letter takes its isolated, initial, medial or final
// presentation form by its neighbours, lam followed by alef becomes one ligature, harakat are
// kept or dropped, digits may become Arabic-Indic, and each line is reversed, runs of Latin
// letters and digits, with the spaces and punctuation between them, keeping their order. A line
// with no Arabic letter is left as it is. Own code.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		// Each letter's isolated presentation form and how many forms follow it in that block:
		// 1 (no joining), 2 (isolated, final: joins only to the letter before) or 4.
		static readonly Dictionary<char, (int isolated, int forms)> letters = new Dictionary<char, (int, int)>
		{
			{ '\u0621', (0xFE80, 1) }, { '\u0622', (0xFE81, 2) }, { '\u0623', (0xFE83, 2) }, { '\u0624', (0xFE85, 2) },
			{ '\u0625', (0xFE87, 2) }, { '\u0626', (0xFE89, 4) }, { '\u0627', (0xFE8D, 2) }, { '\u0628', (0xFE8F, 4) },
			{ '\u0629', (0xFE93, 2) }, { '\u062A', (0xFE95, 4) }, { '\u062B', (0xFE99, 4) }, { '\u062C', (0xFE9D, 4) },
			{ '\u062D', (0xFEA1, 4) }, { '\u062E', (0xFEA5, 4) }, { '\u062F', (0xFEA9, 2) }, { '\u0630', (0xFEAB, 2) },
			{ '\u0631', (0xFEAD, 2) }, { '\u0632', (0xFEAF, 2) }, { '\u0633', (0xFEB1, 4) }, { '\u0634', (0xFEB5, 4) },
			{ '\u0635', (0xFEB9, 4) }, { '\u0636', (0xFEBD, 4) }, { '\u0637', (0xFEC1, 4) }, { '\u0638', (0xFEC5, 4) },
			{ '\u0639', (0xFEC9, 4) }, { '\u063A', (0xFECD, 4) }, { '\u0641', (0xFED1, 4) }, { '\u0642', (0xFED5, 4) },
			{ '\u0643', (0xFED9, 4) }, { '\u0644', (0xFEDD, 4) }, { '\u0645', (0xFEE1, 4) }, { '\u0646', (0xFEE5, 4) },
			{ '\u0647', (0xFEE9, 4) }, { '\u0648', (0xFEED, 2) }, { '\u0649', (0xFEEF, 2) }, { '\u064A', (0xFEF1, 4) },
		};

		// Lam followed by these alefs: the ligature's isolated form; its final form is the next code.
		static readonly Dictionary<char, int> lamAlef = new Dictionary<char, int>
		{
			{ '\u0622', 0xFEF5 }, { '\u0623', 0xFEF7 }, { '\u0625', 0xFEF9 }, { '\u0627', 0xFEFB },
		};

		static bool IsHaraka(char c) { return (c >= '\u064B' && c <= '\u0652') || c == '\u0670'; }

		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			if (string.IsNullOrEmpty(str)) return str;
			if (str.Contains('\n')) return string.Join("\n", System.Array.ConvertAll(str.Split('\n'), line => Fix(line, showTashkeel, useHinduNumbers)));
			bool hasArabic = false;
			foreach (char c in str) hasArabic |= letters.ContainsKey(c);
			if (!hasArabic) return str;

			// Letters with their harakat, so that harakat don't break the joining; each letter's harakat
			// are written before it, so that after the reversal they follow it.
			var units = new List<(char letter, string marks)>();
			foreach (char c in str)
			{
				if (IsHaraka(c) && units.Count > 0) units[units.Count - 1] = (units[units.Count - 1].letter, units[units.Count - 1].marks + (showTashkeel ? c.ToString() : ""));
				else if (IsHaraka(c)) units.Add((c, ""));
				else units.Add((useHinduNumbers && c >= '0' && c <= '9' ? (char)('\u0660' + c - '0') : c, ""));
			}

			var shaped = new StringBuilder();
			for (int i = 0; i < units.Count; i++)
			{
				char c = units[i].letter;
				if (!letters.TryGetValue(c, out var form))
				{
					shaped.Append(units[i].marks).Append(c);
					continue;
				}
				bool joinsBefore = i > 0 && letters.TryGetValue(units[i - 1].letter, out var prev) && prev.forms == 4;
				if (c == '\u0644' && i + 1 < units.Count && lamAlef.TryGetValue(units[i + 1].letter, out int ligature))
				{
					shaped.Append(units[i + 1].marks).Append(units[i].marks).Append((char)(ligature + (joinsBefore ? 1 : 0)));
					i++;
					continue;
				}
				bool joinsAfter = form.forms == 4 && i + 1 < units.Count && letters.TryGetValue(units[i + 1].letter, out var next) && next.forms > 1;
				int offset = form.forms == 1 ? 0 : joinsBefore && joinsAfter ? 3 : joinsAfter ? 2 : joinsBefore ? 1 : 0;
				shaped.Append(units[i].marks).Append((char)(form.isolated + offset));
			}
			return Reverse(shaped.ToString());
		}

		static bool IsLeftToRight(char c) { return (c < 128 && char.IsLetterOrDigit(c)) || (c >= '\u0660' && c <= '\u0669'); }

		/// <summary>
		/// Reverses a line for display, keeping in order each run of Latin letters and digits, with what
		/// isn't right-to-left between them.
		/// </summary>
		static string Reverse(string s)
		{
			var result = new StringBuilder();
			int i = s.Length - 1;
			while (i >= 0)
			{
				if (!IsLeftToRight(s[i]))
				{
					result.Append(s[i--]);
					continue;
				}
				int end = i, start = i;
				for (; i >= 0 && (IsLeftToRight(s[i]) || s[i] < '\u0590'); i--)
					if (IsLeftToRight(s[i])) start = i;
				result.Append(s, start, end - start + 1);
				i = start - 1;
			}
			return result.ToString();
		}
	}
}

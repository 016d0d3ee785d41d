// Stand-in of the host program's plug-in API (namespace SMath.Math), not the host itself:
// a term is one quoted text, number or name, and a store keeps the names that regions define.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SMath.Math
{
	public interface IPrimitive
	{
	}

	public enum TermType
	{
		Operand,
		Description
	}

	public class Term : IPrimitive
	{
		public static readonly Term Empty = new Term(string.Empty);

		public readonly string Text;

		public readonly TermType Type;

		public readonly int ArgsCount;

		public Term(string text)
		{
			this.Text = text;
			this.Type = text.StartsWith("\"") ? TermType.Description : TermType.Operand;
		}
	}

	public static class TermsConverter
	{
		/// <summary>
		/// This stub wraps the whole text in a single term, whereas the host's converter parses an
		/// expression into its separate terms.
		/// </summary>
		public static Term[] ToTerms(string text)
		{
			return new Term[] { new Term(text) };
		}
	}

	public class Store
	{
		public readonly string FileName;

		private readonly Dictionary<string, Term> names = new Dictionary<string, Term>();

		public Store(string fileName)
		{
			this.FileName = fileName;
		}

		public bool IsDefined(IPrimitive[] items)
		{
			foreach (Term term in items)
			{
				double number;
				if (term.Type != TermType.Description && !double.TryParse(term.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && !this.names.ContainsKey(term.Text))
				{
					return false;
				}
			}
			return true;
		}

		internal void Define(string name, Term value)
		{
			this.names[name] = value;
		}

		internal Term ValueOf(Term term)
		{
			Term value;
			return this.names.TryGetValue(term.Text, out value) ? value : term;
		}
	}

	public class Entry
	{
		internal readonly Term[] Terms;

		private Entry(Term[] terms)
		{
			this.Terms = terms;
		}

		public static Entry Create(Term[] terms)
		{
			return new Entry(terms);
		}

		public int RecurseItemsCount
		{
			get
			{
				return this.Terms.Length;
			}
		}

		public TermType Type
		{
			get
			{
				return this.Terms[0].Type;
			}
		}

		public string Text
		{
			get
			{
				return this.Terms[0].Text;
			}
		}
	}

	public static class Decision
	{
		public static Entry Preprocessing(Entry entry, Store store)
		{
			return Entry.Create(Array.ConvertAll(entry.Terms, store.ValueOf));
		}
	}

	public enum Errors
	{
		ExpectedArguments,
		ExpectedName,
		ExpectedText
	}

	public class MathException : Exception
	{
		public MathException(Errors error) : base(error.ToString())
		{
		}
	}
}

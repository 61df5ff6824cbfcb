// Part of a stand-in for SQL Server used for development and tests (not the real server).
// Splits T-SQL scripts into batches and statements and reads CREATE PROCEDURE headers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DormeVan.Stubs.SqlServer
{
	/// <summary>
	/// Kinds of lexical tokens of the small T-SQL subset the stand-in understands.
	/// </summary>
	internal enum TokenKind { Word, Ident, String, Variable, Symbol }

	/// <summary>
	/// One token: its kind, its unescaped value and where it sits in the source text.
	/// </summary>
	internal class Token
	{
		public TokenKind Kind;
		public string Value;
		public int Start;
		public int End;

		/// <summary>True when the token is the given keyword (or symbol), ignoring case.</summary>
		public bool Is(string word)
		{
			return (Kind == TokenKind.Word || Kind == TokenKind.Symbol) && string.Equals(Value, word, StringComparison.OrdinalIgnoreCase);
		}
	}

	/// <summary>
	/// One statement of a batch: its tokens and its source text without the closing ';'.
	/// </summary>
	internal class Statement
	{
		public List<Token> Tokens;
		public string Text;
		public string Source;
	}

	/// <summary>
	/// A parameter declared by CREATE PROCEDURE.
	/// </summary>
	internal class ProcParam
	{
		public string Name;
		public SqlType Type;
		public bool HasDefault;
		public object Default;
		public bool Output;
	}

	/// <summary>
	/// A stored procedure kept by the stand-in: its name, parameters and body statements.
	/// </summary>
	internal class StoredProcedure
	{
		public string Name;
		public List<ProcParam> Params = new List<ProcParam>();
		public List<Statement> Body;
	}

	/// <summary>
	/// Lexer and splitter for scripts, batches, statements and procedure definitions.
	/// </summary>
	internal static class SqlScript
	{
		#region Batches and tokens

		/// <summary>Splits a script into batches at lines that hold only GO.</summary>
		public static List<string> SplitBatches(string script)
		{
			List<string> batches = new List<string>();
			StringBuilder current = new StringBuilder();
			foreach (string line in script.Replace("\r\n", "\n").Split('\n'))
			{
				if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
				{
					batches.Add(current.ToString());
					current.Clear();
				}
				else
					current.Append(line).Append('\n');
			}
			batches.Add(current.ToString());
			return batches.FindAll(b => Tokenize(b).Count > 0);
		}

		/// <summary>Reads the text into tokens, skipping white space and comments.</summary>
		public static List<Token> Tokenize(string text)
		{
			List<Token> tokens = new List<Token>();
			int i = 0;
			while (i < text.Length)
			{
				char c = text[i];
				if (char.IsWhiteSpace(c)) { i++; continue; }
				if (c == '-' && i + 1 < text.Length && text[i + 1] == '-')
				{
					while (i < text.Length && text[i] != '\n') i++;
					continue;
				}
				if (c == '/' && i + 1 < text.Length && text[i + 1] == '*')
				{
					int close = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
					i = close < 0 ? text.Length : close + 2;
					continue;
				}
				Token t = new Token { Start = i };
				if (c == '\'' || c == '[' || c == '"')
				{
					char closing = c == '[' ? ']' : c;
					StringBuilder sb = new StringBuilder();
					i++;
					while (i < text.Length)
					{
						if (text[i] == closing)
						{
							if (i + 1 < text.Length && text[i + 1] == closing) { sb.Append(closing); i += 2; continue; }
							i++;
							break;
						}
						sb.Append(text[i++]);
					}
					t.Kind = c == '\'' ? TokenKind.String : TokenKind.Ident;
					t.Value = sb.ToString();
				}
				else if (IsWordChar(c) || c == '@')
				{
					int start = i++;
					while (i < text.Length && (IsWordChar(text[i]) || (char.IsDigit(text[start]) && text[i] == '.'))) i++;
					t.Kind = c == '@' ? TokenKind.Variable : TokenKind.Word;
					t.Value = text.Substring(start, i - start);
				}
				else
				{
					t.Kind = TokenKind.Symbol;
					t.Value = c.ToString();
					i++;
				}
				t.End = i;
				tokens.Add(t);
			}
			return tokens;
		}

		private static bool IsWordChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@';
		}

		#endregion

		#region Statements

		/// <summary>
		/// Splits a batch into statements at ';' outside parentheses. CREATE PROCEDURE takes the
		/// rest of the batch.
		/// </summary>
		public static List<Statement> SplitStatements(string text)
		{
			List<Token> tokens = Tokenize(text);
			List<Statement> statements = new List<Statement>();
			List<Token> current = new List<Token>();
			int depth = 0;
			for (int i = 0; i < tokens.Count; i++)
			{
				Token t = tokens[i];
				if (current.Count == 0 && t.Is("CREATE") && i + 1 < tokens.Count && (tokens[i + 1].Is("PROCEDURE") || tokens[i + 1].Is("PROC")))
				{
					current.AddRange(tokens.GetRange(i, tokens.Count - i));
					while (current.Count > 0 && current[current.Count - 1].Is(";")) current.RemoveAt(current.Count - 1);
					break;
				}
				if (t.Is("(")) depth++;
				else if (t.Is(")")) depth--;
				if (t.Is(";") && depth <= 0)
				{
					Add(statements, current, text);
					current = new List<Token>();
					depth = 0;
				}
				else
					current.Add(t);
			}
			Add(statements, current, text);
			return statements;
		}

		private static void Add(List<Statement> statements, List<Token> tokens, string text)
		{
			if (tokens.Count == 0)
				return;
			int start = tokens[0].Start, end = tokens[tokens.Count - 1].End;
			statements.Add(new Statement { Tokens = tokens, Text = text.Substring(start, end - start), Source = text });
		}

		/// <summary>Source text from the start of token index first to the end of the statement.</summary>
		public static string TextFrom(Statement s, int first)
		{
			if (first >= s.Tokens.Count)
				return "";
			int start = s.Tokens[first].Start, end = s.Tokens[s.Tokens.Count - 1].End;
			return s.Source.Substring(start, end - start);
		}

		#endregion

		#region Procedures

		/// <summary>Reads `CREATE PROCEDURE name @p type [= default] [OUTPUT], ... AS body`.</summary>
		public static StoredProcedure ParseProcedure(Statement s)
		{
			List<Token> t = s.Tokens;
			StoredProcedure proc = new StoredProcedure();
			int i = 2;
			while (i < t.Count && (t[i].Kind == TokenKind.Word || t[i].Kind == TokenKind.Ident || t[i].Is(".")) && !t[i].Is("AS"))
			{
				if (!t[i].Is(".")) proc.Name = t[i].Value;
				i++;
			}
			if (proc.Name == null)
				throw new SqlError(102, "Incorrect syntax near CREATE PROCEDURE.");
			if (i < t.Count && t[i].Is("(")) i++;
			while (i < t.Count && t[i].Kind == TokenKind.Variable)
			{
				ProcParam p = new ProcParam { Name = t[i++].Value };
				int typeStart = t[i].Start, typeEnd = t[i++].End;
				if (i < t.Count && t[i].Is("("))
				{
					while (!t[i].Is(")")) i++;
					typeEnd = t[i++].End;
				}
				p.Type = SqlType.FromDeclared(s.Source.Substring(typeStart, typeEnd - typeStart));
				if (i < t.Count && t[i].Is("="))
				{
					i++;
					bool negative = t[i].Is("-");
					if (negative) i++;
					p.HasDefault = true;
					p.Default = Literal(t[i++], negative);
				}
				while (i < t.Count && (t[i].Is("OUTPUT") || t[i].Is("OUT") || t[i].Is("READONLY")))
				{
					p.Output |= !t[i].Is("READONLY");
					i++;
				}
				proc.Params.Add(p);
				if (i < t.Count && t[i].Is(",")) i++;
			}
			if (i < t.Count && t[i].Is(")")) i++;
			if (i >= t.Count || !t[i].Is("AS"))
				throw new SqlError(102, "Incorrect syntax in CREATE PROCEDURE " + proc.Name + ": AS expected.");
			i++;
			int last = t.Count - 1;
			if (i < last && t[i].Is("BEGIN") && t[last].Is("END"))
			{
				i++;
				last--;
			}
			string body = i > last ? "" : s.Source.Substring(t[i].Start, t[last].End - t[i].Start);
			proc.Body = SplitStatements(body);
			return proc;
		}

		private static object Literal(Token t, bool negative)
		{
			if (t.Kind == TokenKind.String)
				return t.Value;
			if (t.Is("NULL"))
				return null;
			long l;
			if (long.TryParse(t.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
				return negative ? -l : l;
			double d;
			if (double.TryParse(t.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				return negative ? -d : d;
			return t.Value;
		}

		#endregion
	}
}

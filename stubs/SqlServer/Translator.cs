/*
 * Stand-in for SQL Server's T-SQL front end: a tokenizer and recursive-descent parser of the T-SQL
 * subset this program and Mono's LINQ to SQL send. Each statement is emitted as SQLite SQL, with
 * the SQL Server type of every result column inferred by T-SQL's rules. Anything else fails with
 * an SqlError, which reaches the client as an ERROR token.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>A T-SQL error: its SQL Server message number and text.</summary>
    internal sealed class SqlError : Exception
    {
        public readonly int Number;

        public SqlError(int number, string message) : base(message)
        {
            Number = number;
        }
    }

    internal enum TK { Word, Quoted, Str, NStr, Num, Bin, Param, Op, End }

    internal sealed class Token
    {
        public TK K;
        public string T;

        public bool Is(string word)
        {
            return K == TK.Word && string.Equals(T, word, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsOp(string op)
        {
            return K == TK.Op && T == op;
        }

        public bool IsName { get { return K == TK.Word || K == TK.Quoted; } }
    }

    /// <summary>An emitted SQLite expression with its SQL Server type; Name is the column name of a column reference.</summary>
    internal sealed class Expr
    {
        public string Sql;
        public SqlType Type;
        public string Name;

        public Expr(string sql, SqlType type, string name = null)
        {
            Sql = sql; Type = type; Name = name;
        }
    }

    /// <summary>One translated statement.</summary>
    internal sealed class Statement
    {
        public string Verb, Sql;
        public List<Column> Columns;
        public TableInfo Table;
        public bool Flag;
        public List<string> Params = new List<string>();
    }

    /// <summary>Translates a T-SQL batch, one statement at a time.</summary>
    internal sealed class Translator
    {
        private static readonly HashSet<string> Reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "FROM", "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "JOIN", "ON", "AS", "AND",
            "OR", "NOT", "SELECT", "INSERT", "UPDATE", "DELETE", "SET", "VALUES", "INTO", "WHEN", "THEN", "ELSE", "END", "IS", "IN",
            "LIKE", "BETWEEN", "EXISTS", "NULL", "ASC", "DESC", "OUTER", "CASE", "DISTINCT", "TOP", "BY", "ESCAPE", "CREATE", "DROP",
            "BEGIN", "COMMIT", "ROLLBACK", "DECLARE", "IF", "EXEC", "EXECUTE", "WITH", "OPTION", "COLLATE", "FOR", "OUTPUT", "GO", "USE"
        };

        private static readonly HashSet<string> StatementStarts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "SET", "BEGIN", "COMMIT", "ROLLBACK", "DECLARE", "IF", "EXEC", "EXECUTE",
            "DROP", "ALTER", "WITH", "USE", "SAVE", "TRUNCATE", "MERGE", "PRINT", "WHILE", "RETURN"
        };

        private readonly List<Token> toks;
        private int pos;
        private readonly Catalog catalog;
        private readonly Dictionary<string, SqlType> paramTypes;
        private readonly Session session;
        private Statement current;

        private sealed class Scope
        {
            public Scope Parent;
            public List<KeyValuePair<string, TableInfo>> Tables = new List<KeyValuePair<string, TableInfo>>();
            public List<Column> Output;
        }

        public Translator(string sql, Catalog catalog, Dictionary<string, SqlType> paramTypes, Session session)
        {
            toks = Tokenize(sql);
            this.catalog = catalog;
            this.paramTypes = paramTypes;
            this.session = session;
        }

        public bool AtEnd
        {
            get { while (Peek.IsOp(";")) pos++; return Peek.K == TK.End; }
        }

        // ---------------------------------------------------------------- tokens

        private static List<Token> Tokenize(string s)
        {
            var list = new List<Token>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = e < 0 ? s.Length : e + 2;
                    continue;
                }
                int start = i;
                if ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\'')
                {
                    list.Add(new Token { K = TK.NStr, T = ReadQuoted(s, ref i, 1, '\'') });
                    continue;
                }
                if (c == '\'') { list.Add(new Token { K = TK.Str, T = ReadQuoted(s, ref i, 0, '\'') }); continue; }
                if (c == '[') { list.Add(new Token { K = TK.Quoted, T = ReadQuoted(s, ref i, 0, ']') }); continue; }
                if (c == '"') { list.Add(new Token { K = TK.Quoted, T = ReadQuoted(s, ref i, 0, '"') }); continue; }
                if (c == '0' && i + 1 < s.Length && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    for (i += 2; i < s.Length && Uri.IsHexDigit(s[i]); i++) { }
                    list.Add(new Token { K = TK.Bin, T = s.Substring(start + 2, i - start - 2) });
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < s.Length && (s[i] == 'e' || s[i] == 'E'))
                    {
                        i++;
                        if (i < s.Length && (s[i] == '+' || s[i] == '-')) i++;
                        while (i < s.Length && char.IsDigit(s[i])) i++;
                    }
                    list.Add(new Token { K = TK.Num, T = s.Substring(start, i - start) });
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                {
                    i++;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    string w = s.Substring(start, i - start);
                    list.Add(new Token { K = w.StartsWith("@", StringComparison.Ordinal) && !w.StartsWith("@@", StringComparison.Ordinal) ? TK.Param : TK.Word, T = w });
                    continue;
                }
                string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>") { list.Add(new Token { K = TK.Op, T = two }); i += 2; continue; }
                if ("(),.;+-*/%=<>&|^~".IndexOf(c) >= 0) { list.Add(new Token { K = TK.Op, T = c.ToString() }); i++; continue; }
                throw new SqlError(102, "Incorrect syntax near '" + c + "'.");
            }
            list.Add(new Token { K = TK.End, T = "" });
            return list;
        }

        private static string ReadQuoted(string s, ref int i, int skip, char close)
        {
            i += skip + 1;
            var sb = new StringBuilder();
            while (true)
            {
                if (i >= s.Length) throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
                if (s[i] == close)
                {
                    if (i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i += 2; continue; }
                    i++;
                    return sb.ToString();
                }
                sb.Append(s[i++]);
            }
        }

        private Token Peek { get { return toks[pos]; } }

        private Token PeekAt(int n)
        {
            return toks[Math.Min(pos + n, toks.Count - 1)];
        }

        private Token Next()
        {
            Token t = toks[pos];
            if (t.K != TK.End) pos++;
            return t;
        }

        private bool Accept(string word)
        {
            if (!Peek.Is(word)) return false;
            pos++;
            return true;
        }

        private bool AcceptOp(string op)
        {
            if (!Peek.IsOp(op)) return false;
            pos++;
            return true;
        }

        private SqlError Syntax()
        {
            Token t = Peek;
            return t.K == TK.End ? new SqlError(102, "Incorrect syntax near the end of the batch.")
                : new SqlError(102, "Incorrect syntax near '" + t.T + "'.");
        }

        private void Expect(string word)
        {
            if (!Accept(word)) throw Syntax();
        }

        private void ExpectOp(string op)
        {
            if (!AcceptOp(op)) throw Syntax();
        }

        private string Name()
        {
            if (!Peek.IsName) throw Syntax();
            return Next().T;
        }

        private static string Q(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private static string Lit(string s)
        {
            return "'" + s.Replace("'", "''") + "'";
        }

        // ---------------------------------------------------------------- statements

        /// <summary>Translates the next statement of the batch.</summary>
        public Statement NextStatement()
        {
            current = new Statement();
            Token t = Peek;
            if (t.Is("SELECT")) { current.Verb = "SELECT"; List<Column> cols; current.Sql = Select(null, out cols); current.Columns = cols; }
            else if (t.Is("INSERT")) Insert();
            else if (t.Is("UPDATE")) Update();
            else if (t.Is("DELETE")) Delete();
            else if (t.Is("CREATE")) CreateTable();
            else if (t.Is("SET")) SetOption();
            else if (t.Is("BEGIN") || t.Is("COMMIT") || t.Is("ROLLBACK")) Transaction();
            else throw Syntax();
            if (!Peek.IsOp(";") && Peek.K != TK.End && !(Peek.K == TK.Word && StatementStarts.Contains(Peek.T))) throw Syntax();
            return current;
        }

        private void Transaction()
        {
            current.Verb = Next().T.ToUpperInvariant();
            if (!Accept("TRAN") && !Accept("TRANSACTION") && !Accept("WORK") && current.Verb == "BEGIN") throw Syntax();
            if (Peek.IsName && !StatementStarts.Contains(Peek.T)) Next();
        }

        private void SetOption()
        {
            Next();
            current.Verb = "SET";
            if (Peek.K != TK.Word) throw Syntax();
            string option = Next().T;
            if (option.Equals("NOCOUNT", StringComparison.OrdinalIgnoreCase))
            {
                current.Verb = "NOCOUNT";
                current.Flag = Peek.Is("ON");
            }
            // The options the client sends (ANSI_NULLS, TEXTSIZE, TRANSACTION ISOLATION LEVEL, ...) change nothing here.
            while (Peek.K != TK.End && !Peek.IsOp(";") && !(Peek.K == TK.Word && StatementStarts.Contains(Peek.T)))
                Next();
        }

        private TableInfo TableName()
        {
            string name = Name();
            while (AcceptOp(".")) name = Name();
            // Only the last part of a dotted name is looked up, so schema and database qualifiers
            // such as dbo. are dropped. SQL Server instead resolves each part, and fails on a
            // schema or database that does not hold the table.
            TableInfo t = catalog.Find(name);
            if (t == null && session != null) { session.ReloadCatalog(); t = catalog.Find(name); }
            if (t == null) throw new SqlError(208, "Invalid object name '" + name + "'.");
            return t;
        }

        private void Insert()
        {
            Next();
            Accept("INTO");
            TableInfo t = TableName();
            current.Verb = "INSERT";
            current.Table = t;
            List<Column> cols;
            if (AcceptOp("("))
            {
                cols = new List<Column>();
                do
                {
                    string n = Name();
                    // A column list may name an IDENTITY column, and the given value is then
                    // stored. SQL Server rejects an explicit identity value unless SET
                    // IDENTITY_INSERT is ON for the table.
                    Column c = t.Find(n);
                    if (c == null) throw new SqlError(207, "Invalid column name '" + n + "'.");
                    cols.Add(c);
                }
                while (AcceptOp(","));
                ExpectOp(")");
            }
            else cols = t.Columns.Where(c => !c.Identity).ToList();
            // An IDENTITY column that is not the rowid gets the next number here.
            var sb = new StringBuilder("INSERT INTO " + Q(t.Name) + " (" + string.Join(", ", cols.Select(c => Q(c.Name))) + ") ");
            if (Accept("VALUES"))
            {
                var scope = new Scope();
                var rows = new List<string>();
                do
                {
                    ExpectOp("(");
                    var values = new List<string>();
                    do values.Add(Coerce(Expression(scope), cols.Count > values.Count ? cols[values.Count].Type : null));
                    while (AcceptOp(","));
                    ExpectOp(")");
                    if (values.Count != cols.Count)
                        throw new SqlError(213, "Column name or number of supplied values does not match table definition.");
                    rows.Add("(" + string.Join(", ", values) + ")");
                }
                while (AcceptOp(","));
                sb.Append("VALUES ").Append(string.Join(", ", rows));
            }
            else if (Peek.Is("SELECT"))
            {
                List<Column> outCols;
                string sel = Select(null, out outCols);
                if (outCols.Count != cols.Count)
                    throw new SqlError(120, "The select list for the INSERT statement contains a different number of items than the insert list.");
                // The selected rows are converted to the column types through a CTE with positional names.
                var names = Enumerable.Range(0, cols.Count).Select(i => "c" + i).ToList();
                sb.Insert(0, "WITH \"#s\"(" + string.Join(", ", names) + ") AS (" + sel + ") ");
                sb.Append("SELECT ").Append(string.Join(", ", names.Select((n, i) => Coerce(new Expr(n, outCols[i].Type), cols[i].Type))))
                    .Append(" FROM \"#s\"");
            }
            else throw Syntax();
            current.Sql = sb.ToString();
        }

        private void Update()
        {
            Next();
            TableInfo t = TableName();
            var scope = new Scope();
            string alias = t.Name;
            // An alias written right after the table name is accepted, and no FROM clause is
            // parsed. In SQL Server's UPDATE that alias form is a syntax error, and aliases and
            // joins come through UPDATE ... FROM.
            if (Accept("AS") || (Peek.IsName && !Peek.Is("SET"))) alias = Name();
            scope.Tables.Add(new KeyValuePair<string, TableInfo>(alias, t));
            Expect("SET");
            var sets = new List<string>();
            do
            {
                string n = Name();
                while (AcceptOp(".")) n = Name();
                Column c = t.Find(n);
                if (c == null) throw new SqlError(207, "Invalid column name '" + n + "'.");
                ExpectOp("=");
                sets.Add(Q(c.Name) + " = " + Coerce(Expression(scope), c.Type));
            }
            while (AcceptOp(","));
            string where = Accept("WHERE") ? " WHERE " + Expression(scope).Sql : "";
            current.Verb = "UPDATE";
            current.Sql = "UPDATE " + Q(t.Name) + (alias == t.Name ? "" : " AS " + Q(alias)) + " SET " + string.Join(", ", sets) + where;
        }

        private void Delete()
        {
            Next();
            Accept("FROM");
            TableInfo t = TableName();
            var scope = new Scope();
            string alias = t.Name;
            if (Accept("AS") || (Peek.IsName && !Reserved.Contains(Peek.T))) alias = Name();
            scope.Tables.Add(new KeyValuePair<string, TableInfo>(alias, t));
            string where = Accept("WHERE") ? " WHERE " + Expression(scope).Sql : "";
            current.Verb = "DELETE";
            current.Sql = "DELETE FROM " + Q(t.Name) + (alias == t.Name ? "" : " AS " + Q(alias)) + where;
        }

        private SqlType TypeName()
        {
            string n = Name();
            int a = 0, b = 0;
            if (AcceptOp("("))
            {
                if (Accept("MAX")) a = -1;
                else a = int.Parse(Next().T, CultureInfo.InvariantCulture);
                if (AcceptOp(",")) b = int.Parse(Next().T, CultureInfo.InvariantCulture);
                ExpectOp(")");
            }
            SqlType t = SqlType.FromName(n, a, b);
            if (t == null) throw new SqlError(2715, "Column, parameter, or variable: Cannot find data type " + n + ".");
            return t;
        }

        private void CreateTable()
        {
            Next();
            Expect("TABLE");
            string name = Name();
            while (AcceptOp(".")) name = Name();
            if (catalog.Find(name) != null) throw new SqlError(2714, "There is already an object named '" + name + "' in the database.");
            var t = new TableInfo { Name = name };
            var defs = new List<string>();
            var pk = new List<string>();
            ExpectOp("(");
            do
            {
                if (Accept("CONSTRAINT")) Name();
                if (Accept("PRIMARY"))
                {
                    Expect("KEY");
                    if (!Accept("CLUSTERED")) Accept("NONCLUSTERED");
                    ExpectOp("(");
                    do { pk.Add(Name()); Accept("ASC"); Accept("DESC"); } while (AcceptOp(","));
                    ExpectOp(")");
                    continue;
                }
                var c = new Column { Name = Name(), Type = TypeName() };
                string def = "", tail = "";
                bool isPk = false;
                while (true)
                {
                    if (Accept("NOT")) { Expect("NULL"); c.Nullable = false; }
                    else if (Accept("NULL")) c.Nullable = true;
                    else if (Accept("IDENTITY"))
                    {
                        c.Identity = true;
                        // The seed and increment are read and then discarded, so numbering starts
                        // at 1 and steps by 1. SQL Server starts at the seed and adds the
                        // increment for each row.
                        if (AcceptOp("(")) { Next(); ExpectOp(","); Next(); ExpectOp(")"); }
                    }
                    else if (Accept("PRIMARY")) { Expect("KEY"); if (!Accept("CLUSTERED")) Accept("NONCLUSTERED"); isPk = true; }
                    else if (Accept("CONSTRAINT")) Name();
                    else if (Accept("DEFAULT")) def = " DEFAULT (" + Coerce(Unary(new Scope()), c.Type) + ")";
                    else if (Accept("UNIQUE")) tail += " UNIQUE";
                    else break;
                }
                if (isPk) pk.Add(c.Name);
                t.Columns.Add(c);
                defs.Add(Q(c.Name) + " " + c.Type.Storage + (c.Type.IsString ? " COLLATE SQLSRV" : "") + (c.Nullable ? "" : " NOT NULL") + def + tail);
            }
            while (AcceptOp(","));
            ExpectOp(")");
            if (pk.Count == 1)
            {
                Column key = t.Find(pk[0]);
                if (key.Identity && key.Type.IsInteger)
                {
                    key.RowId = true;
                    defs[t.Columns.IndexOf(key)] = Q(key.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL";
                    pk.Clear();
                }
            }
            if (pk.Count > 0) defs.Add("PRIMARY KEY (" + string.Join(", ", pk.Select(Q)) + ")");
            current.Verb = "CREATE";
            current.Table = t;
            current.Sql = "CREATE TABLE " + Q(name) + " (" + string.Join(", ", defs) + ")";
            // An IDENTITY column that is not the rowid is numbered by a trigger, row by row.
            Column ident = t.Columns.FirstOrDefault(c => c.Identity && !c.RowId);
            if (ident != null)
            {
                int i = t.Columns.IndexOf(ident);
                // The trigger numbers a row as MAX + 1 of the column. Numbers freed by deleting
                // the highest rows are therefore handed out again. SQL Server's identity does not
                // reuse values after a delete; only a reseed does that.
                current.Sql = current.Sql.Replace(defs[i], Q(ident.Name) + " INTEGER") + "; CREATE TRIGGER " + Q(name + "_identity")
                    + " AFTER INSERT ON " + Q(name) + " WHEN NEW." + Q(ident.Name) + " IS NULL BEGIN UPDATE " + Q(name) + " SET " + Q(ident.Name)
                    + " = (SELECT IFNULL(MAX(" + Q(ident.Name) + "), 0) + 1 FROM " + Q(name) + ") WHERE rowid = NEW.rowid; END";
            }
        }

        // ---------------------------------------------------------------- SELECT

        /// <summary>A full query: select cores joined by UNION, ORDER BY, and TOP as LIMIT.</summary>
        private string Select(Scope parent, out List<Column> cols)
        {
            string top;
            Scope scope;
            var sb = new StringBuilder(SelectCore(parent, out cols, out top, out scope));
            while (Peek.Is("UNION"))
            {
                Next();
                bool all = Accept("ALL");
                List<Column> other;
                string otherTop;
                Scope otherScope;
                sb.Append(all ? " UNION ALL " : " UNION ").Append(SelectCore(parent, out other, out otherTop, out otherScope));
                for (int i = 0; i < cols.Count && i < other.Count; i++)
                    cols[i] = new Column { Name = cols[i].Name, Type = SqlType.Higher(cols[i].Type, other[i].Type) };
            }
            if (Accept("ORDER"))
            {
                Expect("BY");
                var items = new List<string>();
                do
                {
                    string item;
                    Column alias = null;
                    if (Peek.IsName && !PeekAt(1).IsOp(".") && !PeekAt(1).IsOp("("))
                        alias = cols.FirstOrDefault(c => string.Equals(c.Name, Peek.T, StringComparison.OrdinalIgnoreCase));
                    if (alias != null) { Next(); item = Q(alias.Name) + (alias.Type.IsString ? " COLLATE SQLSRV" : ""); }
                    else if (Peek.K == TK.Num && !PeekAt(1).IsOp("."))
                    {
                        int n = int.Parse(Next().T, CultureInfo.InvariantCulture);
                        if (n < 1 || n > cols.Count) throw new SqlError(108, "The ORDER BY position number " + n + " is out of range of the number of items in the select list.");
                        item = n + (cols[n - 1].Type.IsString ? " COLLATE SQLSRV" : "");
                    }
                    else
                    {
                        Expr e = Expression(scope);
                        item = e.Sql + (e.Type.IsString ? " COLLATE SQLSRV" : "");
                    }
                    if (Accept("DESC")) item += " DESC";
                    else Accept("ASC");
                    items.Add(item);
                }
                while (AcceptOp(","));
                sb.Append(" ORDER BY ").Append(string.Join(", ", items));
            }
            // The TOP of the first SELECT becomes one LIMIT on the whole result, after UNION and
            // ORDER BY. The TOP of any later SELECT is discarded. In SQL Server, each TOP limits
            // only the SELECT it is written in.
            if (top != null) sb.Append(" LIMIT ").Append(top);
            return sb.ToString();
        }

        private string SelectCore(Scope parent, out List<Column> cols, out string top, out Scope scope)
        {
            Expect("SELECT");
            scope = new Scope { Parent = parent };
            bool distinct = Accept("DISTINCT");
            if (!distinct) Accept("ALL");
            top = null;
            if (Accept("TOP"))
            {
                if (AcceptOp("(")) { top = Expression(scope).Sql; ExpectOp(")"); }
                else top = Next().T;
                // TOP ... PERCENT and WITH TIES end as syntax errors here, although SQL Server
                // supports both.
                if (Peek.Is("PERCENT") || Peek.Is("WITH")) throw Syntax();
            }
            // The FROM clause is read first, so that the select list can resolve its names.
            int itemsStart = pos, depth = 0, fromPos = -1;
            for (int i = pos; i < toks.Count; i++)
            {
                Token t = toks[i];
                if (t.IsOp("(")) depth++;
                else if (t.IsOp(")")) { if (depth-- == 0) break; }
                else if (depth == 0 && (t.K == TK.End || t.IsOp(";"))) break;
                else if (depth == 0 && t.Is("FROM")) { fromPos = i; break; }
                else if (depth == 0 && t.K == TK.Word && (t.Is("WHERE") || t.Is("ORDER") || t.Is("UNION") || t.Is("GROUP"))) break;
            }
            string from = "";
            int afterFrom = -1;
            if (fromPos >= 0)
            {
                pos = fromPos + 1;
                from = " FROM " + From(scope);
                afterFrom = pos;
                pos = itemsStart;
            }
            cols = new List<Column>();
            var items = new List<string>();
            do
            {
                if (Peek.IsOp("*") || (Peek.IsName && PeekAt(1).IsOp(".") && PeekAt(2).IsOp("*")))
                {
                    string qual = Peek.IsOp("*") ? null : Next().T;
                    if (qual != null) Next();
                    Next();
                    bool any = false;
                    foreach (var kv in scope.Tables)
                        if (qual == null || string.Equals(kv.Key, qual, StringComparison.OrdinalIgnoreCase))
                            foreach (Column c in kv.Value.Columns)
                            {
                                any = true;
                                items.Add(Q(kv.Key) + "." + Q(c.Name) + " AS " + Q(c.Name));
                                cols.Add(new Column { Name = c.Name, Type = c.Type });
                            }
                    if (!any) throw new SqlError(263, "Must specify table to select from.");
                    continue;
                }
                string alias = null;
                if (Peek.IsName && PeekAt(1).IsOp("=") && !Reserved.Contains(Peek.T)) { alias = Next().T; Next(); }
                Expr e = Expression(scope);
                if (alias == null)
                {
                    if (Accept("AS")) alias = Peek.K == TK.Str ? Next().T : Name();
                    else if ((Peek.K == TK.Word && !Reserved.Contains(Peek.T)) || Peek.K == TK.Quoted || Peek.K == TK.Str) alias = Next().T;
                }
                string name = alias ?? e.Name ?? "";
                SqlType type = e.Type.Kind == Kind.Null ? SqlType.Int : e.Type;
                items.Add(e.Sql + (distinct && type.IsString ? " COLLATE SQLSRV" : "") + (name.Length > 0 ? " AS " + Q(name) : ""));
                cols.Add(new Column { Name = name, Type = type });
            }
            while (AcceptOp(","));
            if (fromPos >= 0)
            {
                if (pos != fromPos) throw Syntax();
                pos = afterFrom;
            }
            var sb = new StringBuilder("SELECT " + (distinct ? "DISTINCT " : "") + string.Join(", ", items) + from);
            if (Accept("WHERE")) sb.Append(" WHERE ").Append(Expression(scope).Sql);
            if (Accept("GROUP"))
            {
                Expect("BY");
                var g = new List<string>();
                do { Expr e = Expression(scope); g.Add(e.Sql + (e.Type.IsString ? " COLLATE SQLSRV" : "")); } while (AcceptOp(","));
                sb.Append(" GROUP BY ").Append(string.Join(", ", g));
            }
            if (Accept("HAVING")) sb.Append(" HAVING ").Append(Expression(scope).Sql);
            scope.Output = cols;
            return sb.ToString();
        }

        private string From(Scope scope)
        {
            var sb = new StringBuilder(TableRef(scope));
            while (true)
            {
                if (AcceptOp(",")) { sb.Append(", ").Append(TableRef(scope)); continue; }
                string join;
                if (Accept("INNER")) { Expect("JOIN"); join = " INNER JOIN "; }
                else if (Accept("JOIN")) join = " INNER JOIN ";
                else if (Accept("LEFT")) { Accept("OUTER"); Expect("JOIN"); join = " LEFT JOIN "; }
                else if (Accept("RIGHT")) { Accept("OUTER"); Expect("JOIN"); join = " RIGHT JOIN "; }
                else if (Accept("CROSS")) { Expect("JOIN"); sb.Append(" CROSS JOIN ").Append(TableRef(scope)); continue; }
                else break;
                // FULL OUTER JOIN, CROSS APPLY and OUTER APPLY are not recognized. They leave this
                // loop and later fail as syntax errors, while SQL Server accepts them.
                sb.Append(join).Append(TableRef(scope));
                Expect("ON");
                sb.Append(" ON ").Append(Expression(scope).Sql);
            }
            return sb.ToString();
        }

        private string TableRef(Scope scope)
        {
            TableInfo t;
            string sql;
            if (AcceptOp("("))
            {
                List<Column> cols;
                sql = "(" + Select(scope.Parent, out cols) + ")";
                ExpectOp(")");
                t = new TableInfo { Name = "", Columns = cols };
            }
            else
            {
                t = TableName();
                sql = Q(t.Name);
            }
            string alias = t.Name;
            if (Accept("AS") || (Peek.IsName && !Reserved.Contains(Peek.T))) alias = Name();
            // A table hint list such as WITH (NOLOCK) is read and thrown away. SQL Server applies
            // these hints to locking and access.
            if (Peek.Is("WITH") && PeekAt(1).IsOp("(")) { Next(); Next(); while (!AcceptOp(")")) Next(); }
            if (alias.Length == 0) throw Syntax();
            scope.Tables.Add(new KeyValuePair<string, TableInfo>(alias, t));
            return alias == t.Name ? sql : sql + " AS " + Q(alias);
        }

        // ---------------------------------------------------------------- expressions

        private Expr Expression(Scope scope)
        {
            Expr left = AndExpr(scope);
            while (Accept("OR")) left = new Expr("(" + left.Sql + " OR " + AndExpr(scope).Sql + ")", SqlType.Int);
            return left;
        }

        private Expr AndExpr(Scope scope)
        {
            Expr left = NotExpr(scope);
            while (Accept("AND")) left = new Expr("(" + left.Sql + " AND " + NotExpr(scope).Sql + ")", SqlType.Int);
            return left;
        }

        private Expr NotExpr(Scope scope)
        {
            if (Accept("NOT")) return new Expr("(NOT " + NotExpr(scope).Sql + ")", SqlType.Int);
            return Predicate(scope);
        }

        private Expr Predicate(Scope scope)
        {
            if (Accept("EXISTS"))
            {
                ExpectOp("(");
                List<Column> cols;
                string sub = Select(scope, out cols);
                ExpectOp(")");
                return new Expr("EXISTS (" + sub + ")", SqlType.Int);
            }
            Expr a = Additive(scope);
            Token t = Peek;
            if (t.K == TK.Op && (t.T == "=" || t.T == "<>" || t.T == "!=" || t.T == "<" || t.T == ">" || t.T == "<=" || t.T == ">=" || t.T == "!<" || t.T == "!>"))
            {
                Next();
                string op = t.T == "!=" ? "<>" : t.T == "!<" ? ">=" : t.T == "!>" ? "<=" : t.T;
                return Compare(a, op, Additive(scope));
            }
            bool not = Accept("NOT");
            if (Accept("LIKE"))
            {
                Expr pattern = Additive(scope);
                string esc = Accept("ESCAPE") ? " ESCAPE " + Additive(scope).Sql : "";
                return new Expr("(" + (not ? "NOT " : "") + a.Sql + " LIKE " + pattern.Sql + esc + ")", SqlType.Int);
            }
            if (Accept("IN"))
            {
                ExpectOp("(");
                string list;
                if (Peek.Is("SELECT")) { List<Column> cols; list = Select(scope, out cols); }
                else
                {
                    var items = new List<string>();
                    do { Expr e = Additive(scope); items.Add(a.Type.Kind == Kind.DateTime && e.Type.IsString ? "sqldt(" + e.Sql + ")" : e.Sql); }
                    while (AcceptOp(","));
                    list = string.Join(", ", items);
                }
                ExpectOp(")");
                return new Expr("(" + a.Sql + (a.Type.IsString ? " COLLATE SQLSRV" : "") + (not ? " NOT IN (" : " IN (") + list + "))", SqlType.Int);
            }
            if (Accept("BETWEEN"))
            {
                Expr lo = Additive(scope);
                Expect("AND");
                Expr hi = Additive(scope);
                string e = "(" + Compare(a, ">=", lo).Sql + " AND " + Compare(a, "<=", hi).Sql + ")";
                return new Expr(not ? "(NOT " + e + ")" : e, SqlType.Int);
            }
            if (not) throw Syntax();
            if (Accept("IS"))
            {
                bool isNot = Accept("NOT");
                Expect("NULL");
                return new Expr("(" + a.Sql + (isNot ? " IS NOT NULL)" : " IS NULL)"), SqlType.Int);
            }
            return a;
        }

        /// <summary>A comparison by SQL Server's rules: strings case-insensitive without trailing blanks, dates from text.</summary>
        private static Expr Compare(Expr a, string op, Expr b)
        {
            string l = a.Sql, r = b.Sql;
            if (a.Type.Kind == Kind.DateTime && b.Type.IsString) r = "sqldt(" + r + ")";
            else if (b.Type.Kind == Kind.DateTime && a.Type.IsString) l = "sqldt(" + l + ")";
            else if (a.Type.IsString || b.Type.IsString) r = "(" + r + ") COLLATE SQLSRV";
            return new Expr("(" + l + " " + op + " " + r + ")", SqlType.Int);
        }

        private Expr Additive(Scope scope)
        {
            Expr left = Multiplicative(scope);
            while (Peek.K == TK.Op && (Peek.T == "+" || Peek.T == "-" || Peek.T == "&" || Peek.T == "|"))
            {
                string op = Next().T;
                Expr right = Multiplicative(scope);
                SqlType type = SqlType.Higher(left.Type, right.Type);
                if (op == "+" && type.IsString)
                {
                    int len = left.Type.Len < 0 || right.Type.Len < 0 ? -1 : Math.Min(left.Type.Len + right.Type.Len, 8000);
                    left = new Expr("(" + left.Sql + " || " + right.Sql + ")", new SqlType(type.Kind == Kind.NChar ? Kind.NVarChar : type.Kind == Kind.Char ? Kind.VarChar : type.Kind, len));
                }
                else if (type.Kind == Kind.DateTime && (op == "+" || op == "-") && left.Type.Kind == Kind.DateTime && right.Type.Kind != Kind.DateTime)
                    left = new Expr("sqldateadd('day', " + (op == "-" ? "-(" + right.Sql + ")" : right.Sql) + ", " + left.Sql + ")", SqlType.DateTime);
                else
                    left = new Expr("(" + left.Sql + " " + op + " " + right.Sql + ")", type.IsString ? SqlType.Float : type);
            }
            return left;
        }

        private Expr Multiplicative(Scope scope)
        {
            Expr left = Unary(scope);
            while (Peek.K == TK.Op && (Peek.T == "*" || Peek.T == "/" || Peek.T == "%"))
            {
                string op = Next().T;
                Expr right = Unary(scope);
                left = new Expr("(" + left.Sql + " " + op + " " + right.Sql + ")", SqlType.Higher(left.Type, right.Type));
            }
            return left;
        }

        private Expr Unary(Scope scope)
        {
            if (AcceptOp("-"))
            {
                Expr e = Unary(scope);
                return new Expr("(-" + e.Sql + ")", e.Type);
            }
            if (AcceptOp("+")) return Unary(scope);
            if (AcceptOp("~")) { Expr e = Unary(scope); return new Expr("(~" + e.Sql + ")", e.Type); }
            return Primary(scope);
        }

        private Expr Primary(Scope scope)
        {
            Token t = Peek;
            switch (t.K)
            {
                case TK.Num:
                    Next();
                    if (t.T.IndexOfAny(new[] { 'e', 'E' }) >= 0) return new Expr(t.T, SqlType.Float);
                    int dot = t.T.IndexOf('.');
                    if (dot >= 0)
                    {
                        int scale = t.T.Length - dot - 1;
                        return new Expr(t.T.StartsWith(".", StringComparison.Ordinal) ? "0" + t.T : t.T, new SqlType(Kind.Decimal, 0, Math.Max(t.T.Length - 1, 1), scale));
                    }
                    long v;
                    if (!long.TryParse(t.T, NumberStyles.None, CultureInfo.InvariantCulture, out v)) return new Expr(t.T + ".0", SqlType.Float);
                    // A whole-number literal above int's range is typed bigint here, and one
                    // beyond long's range becomes a float. SQL Server types such literals as
                    // numeric(p, 0), up to 38 digits.
                    return new Expr(t.T, v <= int.MaxValue ? SqlType.Int : SqlType.BigInt);
                case TK.Bin:
                    // A binary literal: 0x and hex digits, an odd count taking a leading 0.
                    Next();
                    return new Expr("X'" + (t.T.Length % 2 == 1 ? "0" : "") + t.T + "'", new SqlType(Kind.VarBinary, Math.Max((t.T.Length + 1) / 2, 1)));
                case TK.Str:
                    Next();
                    return new Expr(Lit(t.T), new SqlType(Kind.VarChar, Math.Max(t.T.Length, 1)));
                case TK.NStr:
                    Next();
                    return new Expr(Lit(t.T), new SqlType(Kind.NVarChar, Math.Max(t.T.Length, 1)));
                case TK.Param:
                    {
                        Next();
                        string n = t.T.ToLowerInvariant();
                        SqlType type;
                        if (paramTypes == null || !paramTypes.TryGetValue(n, out type))
                            throw new SqlError(137, "Must declare the scalar variable \"" + t.T + "\".");
                        if (!current.Params.Contains(n)) current.Params.Add(n);
                        return new Expr(n, type);
                    }
                case TK.Op:
                    if (t.T == "(")
                    {
                        Next();
                        Expr e;
                        if (Peek.Is("SELECT"))
                        {
                            List<Column> cols;
                            string sub = Select(scope, out cols);
                            e = new Expr("(" + sub + ")", cols[0].Type);
                        }
                        else
                        {
                            e = Expression(scope);
                            e = new Expr("(" + e.Sql + ")", e.Type, e.Name);
                        }
                        ExpectOp(")");
                        return e;
                    }
                    throw Syntax();
                case TK.Word:
                case TK.Quoted:
                    if (t.K == TK.Word)
                    {
                        if (t.Is("NULL")) { Next(); return new Expr("NULL", SqlType.Null); }
                        if (t.Is("CASE")) return Case(scope);
                        if (t.Is("CURRENT_TIMESTAMP")) { Next(); return new Expr("sqlnow()", SqlType.DateTime); }
                        if (t.Is("@@IDENTITY")) { Next(); return Identity(); }
                        if (t.Is("@@ROWCOUNT")) { Next(); return new Expr(session == null ? "0" : session.RowCount.ToString(CultureInfo.InvariantCulture), SqlType.Int); }
                        // At most 1 is reported, so nested BEGIN TRAN statements are not counted.
                        // In SQL Server, @@TRANCOUNT rises by one with each BEGIN TRAN.
                        if (t.Is("@@TRANCOUNT")) { Next(); return new Expr(session != null && session.InTransaction ? "1" : "0", SqlType.Int); }
                        if (PeekAt(1).IsOp("(")) return Function(scope);
                        if (Reserved.Contains(t.T)) throw Syntax();
                    }
                    return ColumnRef(scope);
            }
            throw Syntax();
        }

        private Expr Identity()
        {
            return new Expr(session == null || session.LastIdentity == null ? "NULL" : session.LastIdentity.Value.ToString(CultureInfo.InvariantCulture), SqlType.Identity);
        }

        private Expr ColumnRef(Scope scope)
        {
            var parts = new List<string> { Name() };
            while (Peek.IsOp(".") && PeekAt(1).IsName) { Next(); parts.Add(Next().T); }
            string name = parts[parts.Count - 1], qual = parts.Count > 1 ? parts[parts.Count - 2] : null;
            for (Scope s = scope; s != null; s = s.Parent)
                foreach (var kv in s.Tables)
                    if (qual == null || string.Equals(kv.Key, qual, StringComparison.OrdinalIgnoreCase))
                    {
                        Column c = kv.Value.Find(name);
                        if (c != null) return new Expr(Q(kv.Key) + "." + Q(c.Name), c.Type, c.Name);
                    }
            throw new SqlError(207, "Invalid column name '" + name + "'.");
        }

        private Expr Case(Scope scope)
        {
            Next();
            var sb = new StringBuilder("(CASE");
            Expr subject = null;
            if (!Peek.Is("WHEN")) { subject = Expression(scope); sb.Append(" ").Append(subject.Sql); }
            SqlType type = null;
            while (Accept("WHEN"))
            {
                Expr w = Expression(scope);
                if (subject != null && (subject.Type.IsString || w.Type.IsString)) w = new Expr("(" + w.Sql + ") COLLATE SQLSRV", w.Type);
                Expect("THEN");
                Expr v = Expression(scope);
                type = type == null ? v.Type : SqlType.Higher(type, v.Type);
                sb.Append(" WHEN ").Append(w.Sql).Append(" THEN ").Append(v.Sql);
            }
            if (Accept("ELSE"))
            {
                Expr v = Expression(scope);
                type = type == null ? v.Type : SqlType.Higher(type, v.Type);
                sb.Append(" ELSE ").Append(v.Sql);
            }
            Expect("END");
            if (type == null) throw Syntax();
            return new Expr(sb.Append(" END)").ToString(), type);
        }

        private List<Expr> Args(Scope scope, int min, int max)
        {
            var args = new List<Expr>();
            if (!Peek.IsOp(")"))
                do args.Add(Expression(scope)); while (AcceptOp(","));
            ExpectOp(")");
            if (args.Count < min || args.Count > max) throw new SqlError(174, "The function requires " + min + " argument(s).");
            return args;
        }

        private static string DatePart(string p)
        {
            switch (p.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "quarter": case "qq": case "q": return "quarter";
                case "month": case "mm": case "m": return "month";
                case "dayofyear": case "dy": case "y": return "dayofyear";
                case "day": case "dd": case "d": return "day";
                case "week": case "wk": case "ww": return "week";
                case "weekday": case "dw": return "weekday";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                case "millisecond": case "ms": return "millisecond";
                default: throw new SqlError(155, "'" + p + "' is not a recognized datepart option.");
            }
        }

        private Expr Function(Scope scope)
        {
            string name = Next().T.ToUpperInvariant();
            Next();
            List<Expr> a;
            switch (name)
            {
                case "COUNT":
                case "COUNT_BIG":
                    {
                        SqlType type = name == "COUNT" ? SqlType.Int : SqlType.BigInt;
                        if (AcceptOp("*")) { ExpectOp(")"); return new Expr("count(*)", type); }
                        bool distinct = Accept("DISTINCT");
                        if (!distinct) Accept("ALL");
                        a = Args(scope, 1, 1);
                        return new Expr("count(" + (distinct ? "DISTINCT " : "") + a[0].Sql + ")", type);
                    }
                case "SUM":
                case "AVG":
                case "MIN":
                case "MAX":
                    {
                        bool distinct = Accept("DISTINCT");
                        if (!distinct) Accept("ALL");
                        a = Args(scope, 1, 1);
                        SqlType t = a[0].Type;
                        string sql = name.ToLowerInvariant() + "(" + (distinct ? "DISTINCT " : "") + a[0].Sql + ")";
                        if (name == "SUM" || name == "AVG")
                        {
                            if (t.Kind == Kind.Real) t = SqlType.Float;
                            else if (t.Kind == Kind.Decimal) t = new SqlType(Kind.Decimal, 0, 38, t.Scale);
                            else if (t.IsInteger) t = t.Kind == Kind.BigInt ? SqlType.BigInt : SqlType.Int;
                            if (name == "AVG" && t.IsInteger) sql = "CAST(" + sql + " AS INTEGER)";
                        }
                        return new Expr(sql, t.Kind == Kind.Null ? SqlType.Int : t);
                    }
                case "ROW_NUMBER":
                    {
                        Args(scope, 0, 0);
                        Expect("OVER");
                        ExpectOp("(");
                        var sb = new StringBuilder("row_number() OVER (");
                        if (Accept("PARTITION"))
                        {
                            Expect("BY");
                            var parts = new List<string>();
                            do parts.Add(Expression(scope).Sql); while (AcceptOp(","));
                            sb.Append("PARTITION BY ").Append(string.Join(", ", parts)).Append(" ");
                        }
                        Expect("ORDER");
                        Expect("BY");
                        var keys = new List<string>();
                        do
                        {
                            Expr e = Expression(scope);
                            string key = e.Sql + (e.Type.IsString ? " COLLATE SQLSRV" : "");
                            if (Accept("DESC")) key += " DESC";
                            else Accept("ASC");
                            keys.Add(key);
                        }
                        while (AcceptOp(","));
                        ExpectOp(")");
                        return new Expr(sb.Append("ORDER BY ").Append(string.Join(", ", keys)).Append(")").ToString(), SqlType.BigInt);
                    }
                case "ISNULL":
                    a = Args(scope, 2, 2);
                    {
                        SqlType t = a[0].Type.Kind == Kind.Null ? a[1].Type : a[0].Type;
                        return new Expr("ifnull(" + a[0].Sql + ", " + Coerce(a[1], t) + ")", t);
                    }
                case "COALESCE":
                    a = Args(scope, 2, 100);
                    {
                        SqlType t = a.Select(x => x.Type).Aggregate(SqlType.Higher);
                        return new Expr("coalesce(" + string.Join(", ", a.Select(x => Coerce(x, t))) + ")", t);
                    }
                case "NULLIF":
                    a = Args(scope, 2, 2);
                    return new Expr("nullif(" + a[0].Sql + ", " + a[1].Sql + ")", a[0].Type);
                case "GETDATE":
                case "SYSDATETIME":
                    Args(scope, 0, 0);
                    // SYSDATETIME is typed datetime here. In SQL Server it returns datetime2, with
                    // more fractional digits.
                    return new Expr("sqlnow()", SqlType.DateTime);
                case "GETUTCDATE":
                    Args(scope, 0, 0);
                    return new Expr("sqlnow(1)", SqlType.DateTime);
                case "SCOPE_IDENTITY":
                    Args(scope, 0, 0);
                    // SCOPE_IDENTITY gives the same value as @@IDENTITY. In SQL Server they differ
                    // when a trigger inserts into a table with an identity column: SCOPE_IDENTITY
                    // keeps the value from the current scope.
                    return Identity();
                case "LEN":
                    a = Args(scope, 1, 1);
                    return new Expr("sqllen(" + a[0].Sql + ")", SqlType.Int);
                case "DATALENGTH":
                    a = Args(scope, 1, 1);
                    return new Expr("(length(" + a[0].Sql + ")" + (a[0].Type.Kind == Kind.NChar || a[0].Type.Kind == Kind.NVarChar ? " * 2)" : ")"), SqlType.Int);
                case "CHARINDEX":
                    a = Args(scope, 2, 3);
                    return new Expr("sqlcharindex(" + string.Join(", ", a.Select(x => x.Sql)) + ")", SqlType.Int);
                case "UPPER":
                case "LOWER":
                    a = Args(scope, 1, 1);
                    return new Expr("sql" + name.ToLowerInvariant() + "(" + a[0].Sql + ")", StringOf(a[0].Type));
                case "LTRIM":
                case "RTRIM":
                    a = Args(scope, 1, 1);
                    return new Expr(name.ToLowerInvariant() + "(" + a[0].Sql + ", ' ')", StringOf(a[0].Type));
                case "SUBSTRING":
                    a = Args(scope, 3, 3);
                    return new Expr("substr(" + a[0].Sql + ", " + a[1].Sql + ", " + a[2].Sql + ")", StringOf(a[0].Type));
                case "LEFT":
                    a = Args(scope, 2, 2);
                    return new Expr("substr(" + a[0].Sql + ", 1, " + a[1].Sql + ")", StringOf(a[0].Type));
                case "RIGHT":
                    a = Args(scope, 2, 2);
                    return new Expr("sqlright(" + a[0].Sql + ", " + a[1].Sql + ")", StringOf(a[0].Type));
                case "REPLACE":
                    a = Args(scope, 3, 3);
                    return new Expr("replace(" + a[0].Sql + ", " + a[1].Sql + ", " + a[2].Sql + ")", StringOf(a[0].Type));
                case "ABS":
                    a = Args(scope, 1, 1);
                    return new Expr("abs(" + a[0].Sql + ")", a[0].Type);
                case "ROUND":
                    a = Args(scope, 2, 3);
                    // A third ROUND argument is parsed but dropped, so the value is always
                    // rounded. In SQL Server a nonzero third argument truncates instead.
                    return new Expr("round(" + a[0].Sql + ", " + a[1].Sql + ")", a[0].Type);
                case "FLOOR":
                case "CEILING":
                    a = Args(scope, 1, 1);
                    return new Expr("sql" + name.ToLowerInvariant() + "(" + a[0].Sql + ")", a[0].Type);
                case "YEAR":
                case "MONTH":
                case "DAY":
                    a = Args(scope, 1, 1);
                    return new Expr("sqldatepart('" + name.ToLowerInvariant() + "', " + AsDate(a[0]) + ")", SqlType.Int);
                case "DATEPART":
                case "DATEADD":
                case "DATEDIFF":
                    {
                        string part = DatePart(Name());
                        ExpectOp(",");
                        a = Args(scope, name == "DATEPART" ? 1 : 2, name == "DATEPART" ? 1 : 2);
                        if (name == "DATEPART") return new Expr("sqldatepart('" + part + "', " + AsDate(a[0]) + ")", SqlType.Int);
                        if (name == "DATEADD") return new Expr("sqldateadd('" + part + "', " + a[0].Sql + ", " + AsDate(a[1]) + ")", SqlType.DateTime);
                        return new Expr("sqldatediff('" + part + "', " + AsDate(a[0]) + ", " + AsDate(a[1]) + ")", SqlType.Int);
                    }
                case "CAST":
                    {
                        Expr e = Expression(scope);
                        Expect("AS");
                        SqlType t = TypeName();
                        ExpectOp(")");
                        return new Expr(Convert(e, t, 0), t);
                    }
                case "CONVERT":
                    {
                        SqlType t = TypeName();
                        ExpectOp(",");
                        a = Args(scope, 1, 2);
                        int style = a.Count > 1 ? int.Parse(a[1].Sql, CultureInfo.InvariantCulture) : 0;
                        return new Expr(Convert(a[0], t, style), t);
                    }
            }
            throw new SqlError(195, "'" + name + "' is not a recognized built-in function name.");
        }

        /// <summary>The type a string function returns: variable length, of its argument's width.</summary>
        private static SqlType StringOf(SqlType t)
        {
            if (t.Kind == Kind.NChar || t.Kind == Kind.Char) return new SqlType(t.Kind == Kind.NChar ? Kind.NVarChar : Kind.VarChar, t.Len);
            return t.IsString ? t : SqlType.NVarChar;
        }

        private static string AsDate(Expr e)
        {
            return e.Type.IsString ? "sqldt(" + e.Sql + ")" : e.Sql;
        }

        /// <summary>CAST/CONVERT to a SQL Server type.</summary>
        private static string Convert(Expr e, SqlType t, int style)
        {
            if (e.Type.Kind == Kind.Null) return "NULL";
            if (t.Kind == Kind.Bit) return "sqlbit(" + e.Sql + ")";
            // Integer targets get no range check, so casting 300 to tinyint gives 300. SQL Server
            // raises an arithmetic overflow error for a value outside the target type's range.
            if (t.IsInteger) return e.Type.IsInteger ? e.Sql : "CAST(" + e.Sql + " AS INTEGER)";
            // Decimal and money values pass through SQLite's double-precision REAL. Digits beyond
            // about 15 significant places are lost, and a value too wide for the precision raises
            // no overflow. SQL Server keeps decimal exact and fails with an arithmetic overflow
            // error in that case.
            if (t.Kind == Kind.Decimal || t.Kind == Kind.Money) return "round(CAST(" + e.Sql + " AS REAL), " + t.Scale + ")";
            if (t.IsApprox) return "CAST(" + e.Sql + " AS REAL)";
            if (t.IsBinary)
            {
                // Only binary values convert to binary types here. SQL Server also lets CAST and
                // CONVERT turn character and numeric values into binary and varbinary.
                if (!e.Type.IsBinary) throw new SqlError(529, "Conversion from " + e.Type + " to " + t + " is not supported by this server.");
                return t.Len > 0 ? "substr(" + e.Sql + ", 1, " + t.Len + ")" : e.Sql;
            }
            if (t.Kind == Kind.DateTime)
            {
                string d = e.Type.Kind == Kind.DateTime ? e.Sql : "sqldt(" + e.Sql + (style != 0 ? ", " + style : "") + ")";
                return t.Prec == 1 ? "(substr(" + d + ", 1, 10) || ' 00:00:00.000')" : d;
            }
            string s = e.Type.Kind == Kind.DateTime ? "sqldtstr(" + e.Sql + ", " + style + ")"
                : e.Type.IsString ? e.Sql : "sqlstr(" + e.Sql + ")";
            if (t.Kind == Kind.NChar || t.Kind == Kind.Char) return "sqlpad(" + s + ", " + t.Len + ")";
            return t.Len > 0 ? "substr(" + s + ", 1, " + t.Len + ")" : s;
        }

        /// <summary>A value stored into a column of type t, as SQL Server converts it on assignment.</summary>
        private static string Coerce(Expr e, SqlType t)
        {
            if (t == null || e.Type.Kind == Kind.Null) return e.Sql;
            if (t.IsBinary && !e.Type.IsBinary)
                throw new SqlError(257, "Implicit conversion from data type " + e.Type.Kind.ToString().ToLowerInvariant() + " to " + t.Kind.ToString().ToLowerInvariant() + " is not allowed. Use the CONVERT function to run this query.");
            if (t.Kind == Kind.NChar || t.Kind == Kind.Char) return "sqlpad(" + (e.Type.IsString ? e.Sql : "sqlstr(" + e.Sql + ")") + ", " + t.Len + ")";
            // A value bound for a varchar or nvarchar column is stored whole, whatever its length.
            // SQL Server fails such an INSERT or UPDATE with a "would be truncated" error when the
            // value is longer than the column.
            if (t.IsString) return e.Type.IsString ? e.Sql : Convert(e, t, 0);
            if (t.Kind == e.Type.Kind && t.Scale == e.Type.Scale) return e.Sql;
            if (t.Kind == Kind.DateTime) return e.Type.IsString ? "sqldt(" + e.Sql + ")" : e.Sql;
            if (t.Kind == Kind.Bit || (t.IsInteger && !e.Type.IsInteger)) return Convert(e, t, 0);
            if ((t.IsApprox || t.IsExact) && e.Type.IsString) return Convert(e, t, 0);
            if (t.IsExact && !e.Type.IsInteger) return Convert(e, t, 0);
            return e.Sql;
        }
    }
}

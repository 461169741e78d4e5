// Stand-in for the Access database engine (System.Data.OleDb with Microsoft.ACE.OLEDB.12.0), which
// exists only on Windows. It keeps the OleDb class names and hands the work to SQLite through
// Microsoft.Data.Sqlite: the file named by "Data Source" is a SQLite database.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
  /// <summary>
  /// Every engine error reaches the caller as this exception, carrying the engine's message.
  /// </summary>
  public sealed class OleDbException : DbException
  {
    internal OleDbException(string message, Exception inner = null) : base(message, inner)
    {
    }

    internal static T Run<T>(Func<T> action)
    {
      try
      {
        return action();
      }
      catch (SqliteException ex)
      {
        throw new OleDbException(ex.Message, ex);
      }
    }
  }

  public sealed class OleDbConnection : DbConnection
  {
    private string connectionString = string.Empty;
    internal SqliteConnection Inner { get; private set; }

    public OleDbConnection(string connectionString)
    {
      ConnectionString = connectionString;
    }

    /// <summary>
    /// Takes the file from "Data Source"; the Provider is accepted and not used. The file must
    /// exist, as it must for Access.
    /// </summary>
    public override string ConnectionString
    {
      get { return connectionString; }
      set
      {
        connectionString = value;
        DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = value };
        object file;
        builder.TryGetValue("Data Source", out file);
        Inner = new SqliteConnection(new SqliteConnectionStringBuilder
        {
          DataSource = (string)file,
          Mode = SqliteOpenMode.ReadWrite,
          Pooling = false,
        }.ToString());
      }
    }

    public override string Database => string.Empty;
    public override string DataSource => Inner.DataSource;
    public override string ServerVersion => Inner.ServerVersion;
    public override ConnectionState State => Inner.State;

    public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();

    public override void Open() => OleDbException.Run(() => { Inner.Open(); return 0; });

    public override void Close() => Inner.Close();

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        Inner.Dispose();
      }
      base.Dispose(disposing);
    }

    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
    {
      return new OleDbTransaction(this, OleDbException.Run(() => Inner.BeginTransaction(isolationLevel)));
    }

    protected override DbCommand CreateDbCommand() => new OleDbCommand(string.Empty, this);
  }

  public sealed class OleDbTransaction : DbTransaction
  {
    private readonly OleDbConnection connection;
    internal SqliteTransaction Inner { get; }

    internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner)
    {
      this.connection = connection;
      Inner = inner;
    }

    protected override DbConnection DbConnection => connection;
    public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
    public override void Commit() => OleDbException.Run(() => { Inner.Commit(); return 0; });
    public override void Rollback() => OleDbException.Run(() => { Inner.Rollback(); return 0; });
  }

  public sealed class OleDbParameter : DbParameter
  {
    public OleDbParameter()
    {
    }

    public OleDbParameter(string name, object value)
    {
      ParameterName = name;
      Value = value;
    }

    public override DbType DbType { get; set; }
    public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
    public override bool IsNullable { get; set; }
    public override string ParameterName { get; set; } = string.Empty;
    public override int Size { get; set; }
    public override string SourceColumn { get; set; } = string.Empty;
    public override bool SourceColumnNullMapping { get; set; }
    public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
    public override object Value { get; set; }
    public override void ResetDbType() => DbType = DbType.Object;
  }

  /// <summary>
  /// The parameters bind to the command's ? markers by position, as with OleDb; names are not used.
  /// </summary>
  public sealed class OleDbParameterCollection : DbParameterCollection
  {
    private readonly List<DbParameter> items = new List<DbParameter>();

    public OleDbParameter Add(OleDbParameter parameter)
    {
      items.Add(parameter);
      return parameter;
    }

    public OleDbParameter AddWithValue(string name, object value) => Add(new OleDbParameter(name, value));

    public override int Count => items.Count;
    public override object SyncRoot => items;
    public override int Add(object value) { items.Add((DbParameter)value); return items.Count - 1; }
    public override void AddRange(Array values) { foreach (object value in values) Add(value); }
    public override void Clear() => items.Clear();
    public override bool Contains(object value) => items.Contains((DbParameter)value);
    public override bool Contains(string value) => IndexOf(value) >= 0;
    public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
    public override IEnumerator GetEnumerator() => items.GetEnumerator();
    public override int IndexOf(object value) => items.IndexOf((DbParameter)value);
    public override int IndexOf(string parameterName) => items.FindIndex(p => p.ParameterName == parameterName);
    public override void Insert(int index, object value) => items.Insert(index, (DbParameter)value);
    public override void Remove(object value) => items.Remove((DbParameter)value);
    public override void RemoveAt(int index) => items.RemoveAt(index);
    public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));
    protected override DbParameter GetParameter(int index) => items[index];
    protected override DbParameter GetParameter(string parameterName) => items[IndexOf(parameterName)];
    protected override void SetParameter(int index, DbParameter value) => items[index] = value;
    protected override void SetParameter(string parameterName, DbParameter value) => items[IndexOf(parameterName)] = value;
  }

  public sealed class OleDbCommand : DbCommand
  {
    private static readonly Regex AlterColumn = new Regex(
      @"^\s*alter\s+table\s+\[?(\w+)\]?\s+alter\s+column\s+\[?(\w+)\]?\s+(\w+(\s*\(\s*\d+\s*\))?)\s*;?\s*$",
      RegexOptions.IgnoreCase);

    private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

    public OleDbCommand(string cmdText, OleDbConnection connection)
    {
      CommandText = cmdText;
      Connection = connection;
    }

    public override string CommandText { get; set; } = string.Empty;
    public override int CommandTimeout { get; set; } = 30;
    public override CommandType CommandType { get; set; } = CommandType.Text;
    public override bool DesignTimeVisible { get; set; }
    public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;
    protected override DbConnection DbConnection { get; set; }
    protected override DbTransaction DbTransaction { get; set; }
    protected override DbParameterCollection DbParameterCollection => parameters;
    public new OleDbParameterCollection Parameters => parameters;

    /// <summary>
    /// Does nothing in this stub, whereas OleDbCommand.Cancel asks the provider to stop a running
    /// command.
    /// </summary>
    public override void Cancel()
    {
    }

    /// <summary>
    /// Does nothing in this stub, whereas OleDbCommand.Prepare has the provider make a compiled
    /// version of the command.
    /// </summary>
    public override void Prepare()
    {
    }

    protected override DbParameter CreateDbParameter() => new OleDbParameter();

    public override int ExecuteNonQuery()
    {
      Match alter = AlterColumn.Match(CommandText);
      if (alter.Success)
      {
        return AlterColumnType(alter.Groups[1].Value, alter.Groups[2].Value, alter.Groups[3].Value);
      }
      // Microsoft.Data.Sqlite runs every statement in the text, so a whole script works as one
      // command here, while the Access engine takes a single statement per command.
      return OleDbException.Run(() => CreateInner(CommandText, ParameterValues()).ExecuteNonQuery());
    }

    public override object ExecuteScalar() => OleDbException.Run(() => CreateInner(CommandText, ParameterValues()).ExecuteScalar());

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
    {
      return OleDbException.Run(() => CreateInner(CommandText, ParameterValues()).ExecuteReader(behavior));
    }

    private object[] ParameterValues()
    {
      object[] values = new object[parameters.Count];
      for (int i = 0; i < values.Length; i++)
      {
        values[i] = parameters[i].Value;
      }
      return values;
    }

    /// <summary>
    /// A SQLite command for the same connection and transaction, with each ? marker outside a
    /// quoted string turned into a named parameter bound to the value at that position.
    /// </summary>
    private SqliteCommand CreateInner(string sql, object[] values)
    {
      SqliteCommand inner = ((OleDbConnection)Connection).Inner.CreateCommand();
      inner.Transaction = ((OleDbTransaction)Transaction)?.Inner;
      inner.CommandTimeout = CommandTimeout;
      int marker = 0;
      inner.CommandText = Regex.Replace(sql, @"'[^']*'|\?", m => m.Value == "?" ? "@p" + marker++ : m.Value);
      for (int i = 0; i < values.Length; i++)
      {
        inner.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
      }
      return inner;
    }

    /// <summary>
    /// Access's ALTER COLUMN, which SQLite lacks: the table is made again with the column's new
    /// declared type, and its rows are copied over.
    /// </summary>
    private int AlterColumnType(string table, string column, string type)
    {
      string create = (string)ExecuteInner("select sql from sqlite_master where type = 'table' and name = ? collate nocase", table);
      if (create == null)
      {
        throw new OleDbException("no such table: " + table);
      }
      Regex definition = new Regex(@"([(,]\s*\[?" + Regex.Escape(column) + @"\]?\s+)\w+(\s*\(\s*\d+\s*\))?", RegexOptions.IgnoreCase);
      if (!definition.IsMatch(create))
      {
        throw new OleDbException("no such column: " + column);
      }
      string old = table + "_before_alter";
      ExecuteInner("alter table [" + table + "] rename to [" + old + "]");
      ExecuteInner(definition.Replace(create, "${1}" + type, 1));
      ExecuteInner("insert into [" + table + "] select * from [" + old + "]");
      ExecuteInner("drop table [" + old + "]");
      return 0;
    }

    private object ExecuteInner(string sql, params object[] values)
    {
      return OleDbException.Run(() => CreateInner(sql, values).ExecuteScalar());
    }
  }

  /// <summary>
  /// Fill and Update run through the Select, Insert, Update and Delete commands it is given.
  /// </summary>
  public sealed class OleDbDataAdapter : DbDataAdapter
  {
  }
}

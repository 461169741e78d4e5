/*
 * Gives each of the thirteen tables an adapter whose select, insert, update and delete commands
 * are written from that table's column list in Roboocyte2DataSet, with ? markers that OleDb binds
 * by position. Insert and update take every column after ID in schema order, while update and
 * delete find the row by ID. Setting Connection or Transaction passes the value to all five
 * commands, which must happen before Fill, FillBy, Insert or Update can run.
 */
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Robo2DB.Roboocyte2DataSetTableAdapters
{
  /// <summary>
  /// What every table adapter shares: the commands of one table of the plate database, built from
  /// that table's columns in Roboocyte2DataSet, with ? markers for the values.
  /// </summary>
  [DesignerCategory("code")]
  public abstract class TableAdapterBase : Component
  {
    /// <summary>
    /// A private dataset made once for all adapters and read only for its column names.
    /// </summary>
    private static readonly Roboocyte2DataSet Schema = new Roboocyte2DataSet();

    private readonly string tableName;
    private readonly OleDbCommand selectAllCommand;
    private readonly OleDbCommand selectByPlateCommand;
    private OleDbConnection connection;
    private OleDbTransaction transaction;

    protected TableAdapterBase(string tableName)
    {
      this.tableName = tableName;
      // Skip(1) drops ID, the column AddTable adds first, so inserts leave it to the database and
      // updates never write it; the brackets quote each name, which names such as Group need.
      string[] columns = Schema.Tables[tableName].Columns.Cast<DataColumn>().Skip(1).Select(c => "[" + c.ColumnName + "]").ToArray();
      selectAllCommand = new OleDbCommand("SELECT * FROM [" + tableName + "]", null);
      selectByPlateCommand = new OleDbCommand("SELECT * FROM [" + tableName + "] WHERE [PlateID] = ?", null);
      selectByPlateCommand.Parameters.Add(new OleDbParameter("PlateID", null));

      // For Plates, with 19 columns after ID, the insert has 19 markers and the update 20, the
      // last one being the ID of the WHERE clause.
      Adapter = new OleDbDataAdapter
      {
        SelectCommand = selectAllCommand,
        InsertCommand = Command("INSERT INTO [" + tableName + "] (" + string.Join(", ", columns) + ") VALUES (" +
                                string.Join(", ", columns.Select(c => "?")) + ")", columns),
        UpdateCommand = Command("UPDATE [" + tableName + "] SET " + string.Join(", ", columns.Select(c => c + " = ?")) +
                                " WHERE [ID] = ?", columns.Append("[ID]").ToArray()),
        DeleteCommand = Command("DELETE FROM [" + tableName + "] WHERE [ID] = ?", "[ID]"),
      };
    }

    /// <summary>
    /// A command whose parameters take the row's values of these columns; the ID of the WHERE clause
    /// takes the row's original value.
    /// </summary>
    private static OleDbCommand Command(string sql, params string[] columns)
    {
      // UpdateRowSource.None makes the data adapter read nothing back after a command, so a row
      // inserted through Update keeps its negative ID in the DataTable.
      OleDbCommand command = new OleDbCommand(sql, null) { UpdatedRowSource = UpdateRowSource.None };
      foreach (string column in columns)
      {
        // "[PlateID]" becomes "PlateID", so SourceColumn names the DataTable column whose value
        // Update copies into the parameter.
        string name = column.Trim('[', ']');
        command.Parameters.Add(new OleDbParameter
        {
          ParameterName = name,
          SourceColumn = name,
          SourceVersion = name == "ID" ? DataRowVersion.Original : DataRowVersion.Current,
        });
      }
      return command;
    }

    internal OleDbDataAdapter Adapter { get; }

    internal OleDbConnection Connection
    {
      get { return connection; }
      set
      {
        connection = value;
        foreach (OleDbCommand command in Commands())
        {
          command.Connection = value;
        }
      }
    }

    internal OleDbTransaction Transaction
    {
      get { return transaction; }
      set
      {
        transaction = value;
        foreach (OleDbCommand command in Commands())
        {
          command.Transaction = value;
        }
      }
    }

    private OleDbCommand[] Commands()
    {
      return new[] { selectAllCommand, selectByPlateCommand, (OleDbCommand)Adapter.InsertCommand,
                     (OleDbCommand)Adapter.UpdateCommand, (OleDbCommand)Adapter.DeleteCommand };
    }

    /// <summary>
    /// Clears the table, then loads every row of the database's table.
    /// </summary>
    public int Fill(DataTable dataTable)
    {
      // FillByPlateID leaves its own command in place, so Fill sets the select-all command back;
      // otherwise a Fill after a FillBy would load only one plate.
      Adapter.SelectCommand = selectAllCommand;
      dataTable.Clear();
      return Adapter.Fill(dataTable);
    }

    /// <summary>
    /// Clears the table, then loads the rows of one plate.
    /// </summary>
    protected int FillByPlateID(DataTable dataTable, string plateID)
    {
      Adapter.SelectCommand = selectByPlateCommand;
      selectByPlateCommand.Parameters[0].Value = plateID;
      dataTable.Clear();
      return Adapter.Fill(dataTable);
    }

    /// <summary>
    /// Writes one row with these values in the table's column order after ID; returns the rows written.
    /// </summary>
    public int Insert(params object[] values)
    {
      OleDbCommand command = (OleDbCommand)Adapter.InsertCommand;
      for (int i = 0; i < values.Length; i++)
      {
        // Values go to the parameters by index in column order; more values than columns throws,
        // and with fewer the remaining parameters keep whatever value they last held.
        command.Parameters[i].Value = values[i];
      }
      // Only a closed connection is opened, and only then is it closed afterwards, so a caller
      // that opened it, for instance for a transaction, finds it still open.
      bool opened = connection.State == ConnectionState.Closed;
      if (opened)
      {
        connection.Open();
      }
      try
      {
        return command.ExecuteNonQuery();
      }
      finally
      {
        if (opened)
        {
          connection.Close();
        }
      }
    }

    /// <summary>
    /// DbDataAdapter.Update opens a closed connection itself, closes it again and sends each added,
    /// changed or deleted row through the matching command.
    /// </summary>
    public int Update(DataRow[] dataRows)
    {
      return Adapter.Update(dataRows);
    }

    public int Update(Roboocyte2DataSet dataSet)
    {
      return Adapter.Update(dataSet, tableName);
    }
  }

  /// <summary>
  /// Five adapters, those of AnalysisROIs, CorrectionROIs, PlateRecordings, Plates and
  /// ROICompounds, expose FillBy, which matches PlateID and not PlateGUID.
  /// </summary>
  public class AnalysisROIsTableAdapter : TableAdapterBase
  {
    public AnalysisROIsTableAdapter() : base("AnalysisROIs") { }

    public int FillBy(DataTable dataTable, string plateID) => FillByPlateID(dataTable, plateID);
  }

  public class AppliedCompoundsTableAdapter : TableAdapterBase
  {
    public AppliedCompoundsTableAdapter() : base("AppliedCompounds") { }
  }

  public class CorrectionROIsTableAdapter : TableAdapterBase
  {
    public CorrectionROIsTableAdapter() : base("CorrectionROIs") { }

    public int FillBy(DataTable dataTable, string plateID) => FillByPlateID(dataTable, plateID);
  }

  public class PlateRecordingsTableAdapter : TableAdapterBase
  {
    public PlateRecordingsTableAdapter() : base("PlateRecordings") { }

    public int FillBy(DataTable dataTable, string plateID) => FillByPlateID(dataTable, plateID);
  }

  public class PlatesTableAdapter : TableAdapterBase
  {
    public PlatesTableAdapter() : base("Plates") { }

    public int FillBy(DataTable dataTable, string plateID) => FillByPlateID(dataTable, plateID);
  }

  public class ResultsTableAdapter : TableAdapterBase
  {
    public ResultsTableAdapter() : base("Results") { }
  }

  public class ROICompoundsTableAdapter : TableAdapterBase
  {
    public ROICompoundsTableAdapter() : base("ROICompounds") { }

    public int FillBy(DataTable dataTable, string plateID) => FillByPlateID(dataTable, plateID);
  }

  public class SampleTableAdapter : TableAdapterBase
  {
    public SampleTableAdapter() : base("Sample") { }
  }

  public class SampleInfosTableAdapter : TableAdapterBase
  {
    public SampleInfosTableAdapter() : base("SampleInfos") { }
  }

  public class ValveLogTableAdapter : TableAdapterBase
  {
    public ValveLogTableAdapter() : base("ValveLog") { }
  }

  public class VersionHistoryTableAdapter : TableAdapterBase
  {
    public VersionHistoryTableAdapter() : base("VersionHistory") { }
  }

  public class WellInfosTableAdapter : TableAdapterBase
  {
    public WellInfosTableAdapter() : base("WellInfos") { }
  }

  public class WellsTableAdapter : TableAdapterBase
  {
    public WellsTableAdapter() : base("Wells") { }
  }
}

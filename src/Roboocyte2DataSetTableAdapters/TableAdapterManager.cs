namespace Robo2DB.Roboocyte2DataSetTableAdapters {
    #region Using Directives

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Diagnostics;

    #endregion

    /// <summary>
    ///TableAdapterManager is used to coordinate TableAdapters in the dataset to enable Hierarchical Update scenarios
    ///</summary>
    [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    [ToolboxItem(true)]
    [DesignerCategoryAttribute("code")]
    [DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [HelpKeywordAttribute("vs.data.TableAdapterManager")]
    public class TableAdapterManager : System.ComponentModel.Component {
        
        private UpdateOrderOption _updateOrder;
        
        private AnalysisROIsTableAdapter _analysisROIsTableAdapter;
        
        private AppliedCompoundsTableAdapter _appliedCompoundsTableAdapter;
        
        private CorrectionROIsTableAdapter _correctionROIsTableAdapter;
        
        private PlateRecordingsTableAdapter _plateRecordingsTableAdapter;
        
        private PlatesTableAdapter _platesTableAdapter;
        
        private ResultsTableAdapter _resultsTableAdapter;
        
        private ROICompoundsTableAdapter _rOICompoundsTableAdapter;
        
        private SampleTableAdapter _sampleTableAdapter;
        
        private SampleInfosTableAdapter _sampleInfosTableAdapter;
        
        private ValveLogTableAdapter _valveLogTableAdapter;
        
        private VersionHistoryTableAdapter _versionHistoryTableAdapter;
        
        private WellInfosTableAdapter _wellInfosTableAdapter;
        
        private WellsTableAdapter _wellsTableAdapter;
        
        private bool _backupDataSetBeforeUpdate;

        private IDbConnection _connection;

        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        public UpdateOrderOption UpdateOrder {
            get {
                return this._updateOrder;
            }
            set {
                this._updateOrder = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
            "oft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a", "System.Drawing.Design.UITypeEditor")]
        public AnalysisROIsTableAdapter AnalysisROIsTableAdapter {
            get {
                return this._analysisROIsTableAdapter;
            }
            set {
                this._analysisROIsTableAdapter = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
            "oft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a", "System.Drawing.Design.UITypeEditor")]
        public AppliedCompoundsTableAdapter AppliedCompoundsTableAdapter {
            get {
                return this._appliedCompoundsTableAdapter;
            }
            set {
                this._appliedCompoundsTableAdapter = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
            "oft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a", "System.Drawing.Design.UITypeEditor")]
        public CorrectionROIsTableAdapter CorrectionROIsTableAdapter {
            get {
                return this._correctionROIsTableAdapter;
            }
            set {
                this._correctionROIsTableAdapter = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
            "oft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a", "System.Drawing.Design.UITypeEditor")]
        public PlateRecordingsTableAdapter PlateRecordingsTableAdapter {
            get {
                return this._plateRecordingsTableAdapter;
            }
            set {
                this._plateRecordingsTableAdapter = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
            "oft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a", "System.Drawing.Design.UITypeEditor")]
        public PlatesTableAdapter PlatesTableAdapter {
            get {
                return this._platesTableAdapter;
            }
            set {
                this._platesTableAdapter = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
            "oft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a", "System.Drawing.Design.UITypeEditor")]
        public ResultsTableAdapter ResultsTableAdapter {
            get {
                return this._resultsTableAdapter;
            }
            set {
                this._resultsTableAdapter = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
            "oft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a", "System.Drawing.Design.UITypeEditor")]
        public ROICompoundsTableAdapter ROICompoundsTableAdapter {
            get {
                return this._rOICompoundsTableAdapter;
            }
            set {
                this._rOICompoundsTableAdapter = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
            "oft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a", "System.Drawing.Design.UITypeEditor")]
        public SampleTableAdapter SampleTableAdapter {
            get {
                return this._sampleTableAdapter;
            }
            set {
                this._sampleTableAdapter = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
            "oft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a", "System.Drawing.Design.UITypeEditor")]
        public SampleInfosTableAdapter SampleInfosTableAdapter {
            get {
                return this._sampleInfosTableAdapter;
            }
            set {
                this._sampleInfosTableAdapter = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
            "oft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a", "System.Drawing.Design.UITypeEditor")]
        public ValveLogTableAdapter ValveLogTableAdapter {
            get {
                return this._valveLogTableAdapter;
            }
            set {
                this._valveLogTableAdapter = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
            "oft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a", "System.Drawing.Design.UITypeEditor")]
        public VersionHistoryTableAdapter VersionHistoryTableAdapter {
            get {
                return this._versionHistoryTableAdapter;
            }
            set {
                this._versionHistoryTableAdapter = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
            "oft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a", "System.Drawing.Design.UITypeEditor")]
        public WellInfosTableAdapter WellInfosTableAdapter {
            get {
                return this._wellInfosTableAdapter;
            }
            set {
                this._wellInfosTableAdapter = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [EditorAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerPropertyEditor, Micros" +
            "oft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a", "System.Drawing.Design.UITypeEditor")]
        public WellsTableAdapter WellsTableAdapter {
            get {
                return this._wellsTableAdapter;
            }
            set {
                this._wellsTableAdapter = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        public bool BackupDataSetBeforeUpdate {
            get {
                return this._backupDataSetBeforeUpdate;
            }
            set {
                this._backupDataSetBeforeUpdate = value;
            }
        }

        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [BrowsableAttribute(false)]
        public IDbConnection Connection {
            get {
                if ((this._connection != null)) {
                    return this._connection;
                }
                if (((this._analysisROIsTableAdapter != null) 
                            && (this._analysisROIsTableAdapter.Connection != null))) {
                    return this._analysisROIsTableAdapter.Connection;
                }
                if (((this._appliedCompoundsTableAdapter != null) 
                            && (this._appliedCompoundsTableAdapter.Connection != null))) {
                    return this._appliedCompoundsTableAdapter.Connection;
                }
                if (((this._correctionROIsTableAdapter != null) 
                            && (this._correctionROIsTableAdapter.Connection != null))) {
                    return this._correctionROIsTableAdapter.Connection;
                }
                if (((this._plateRecordingsTableAdapter != null) 
                            && (this._plateRecordingsTableAdapter.Connection != null))) {
                    return this._plateRecordingsTableAdapter.Connection;
                }
                if (((this._platesTableAdapter != null) 
                            && (this._platesTableAdapter.Connection != null))) {
                    return this._platesTableAdapter.Connection;
                }
                if (((this._resultsTableAdapter != null) 
                            && (this._resultsTableAdapter.Connection != null))) {
                    return this._resultsTableAdapter.Connection;
                }
                if (((this._rOICompoundsTableAdapter != null) 
                            && (this._rOICompoundsTableAdapter.Connection != null))) {
                    return this._rOICompoundsTableAdapter.Connection;
                }
                if (((this._sampleTableAdapter != null) 
                            && (this._sampleTableAdapter.Connection != null))) {
                    return this._sampleTableAdapter.Connection;
                }
                if (((this._sampleInfosTableAdapter != null) 
                            && (this._sampleInfosTableAdapter.Connection != null))) {
                    return this._sampleInfosTableAdapter.Connection;
                }
                if (((this._valveLogTableAdapter != null) 
                            && (this._valveLogTableAdapter.Connection != null))) {
                    return this._valveLogTableAdapter.Connection;
                }
                if (((this._versionHistoryTableAdapter != null) 
                            && (this._versionHistoryTableAdapter.Connection != null))) {
                    return this._versionHistoryTableAdapter.Connection;
                }
                if (((this._wellInfosTableAdapter != null) 
                            && (this._wellInfosTableAdapter.Connection != null))) {
                    return this._wellInfosTableAdapter.Connection;
                }
                if (((this._wellsTableAdapter != null) 
                            && (this._wellsTableAdapter.Connection != null))) {
                    return this._wellsTableAdapter.Connection;
                }
                return null;
            }
            set {
                this._connection = value;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [BrowsableAttribute(false)]
        public int TableAdapterInstanceCount {
            get {
                int count = 0;
                if ((this._analysisROIsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._appliedCompoundsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._correctionROIsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._plateRecordingsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._platesTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._resultsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._rOICompoundsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._sampleTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._sampleInfosTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._valveLogTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._versionHistoryTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._wellInfosTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._wellsTableAdapter != null)) {
                    count = (count + 1);
                }
                return count;
            }
        }
        
        /// <summary>
        ///Update rows in top-down order.
        ///</summary>
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        private int UpdateUpdatedRows(Roboocyte2DataSet dataSet, List<System.Data.DataRow> allChangedRows, List<System.Data.DataRow> allAddedRows) {
            int result = 0;
            if ((this._platesTableAdapter != null)) {
                System.Data.DataRow[] updatedRows = dataSet.Plates.Select(null, null, System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] realUpdatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
                if (((realUpdatedRows != null) 
                            && (0 < realUpdatedRows.Length))) {
                    result = (result + this._platesTableAdapter.Update(((System.Data.DataRow[])(realUpdatedRows))));
                    allChangedRows.AddRange(realUpdatedRows);
                }
            }
            if ((this._plateRecordingsTableAdapter != null)) {
                System.Data.DataRow[] updatedRows = dataSet.PlateRecordings.Select(null, null, System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] realUpdatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
                if (((realUpdatedRows != null) 
                            && (0 < realUpdatedRows.Length))) {
                    result = (result + this._plateRecordingsTableAdapter.Update(((System.Data.DataRow[])(realUpdatedRows))));
                    allChangedRows.AddRange(realUpdatedRows);
                }
            }
            if ((this._analysisROIsTableAdapter != null)) {
                System.Data.DataRow[] updatedRows = dataSet.AnalysisROIs.Select(null, null, System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] realUpdatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
                if (((realUpdatedRows != null) 
                            && (0 < realUpdatedRows.Length))) {
                    result = (result + this._analysisROIsTableAdapter.Update(((System.Data.DataRow[])(realUpdatedRows))));
                    allChangedRows.AddRange(realUpdatedRows);
                }
            }
            if ((this._wellInfosTableAdapter != null)) {
                System.Data.DataRow[] updatedRows = dataSet.WellInfos.Select(null, null, System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] realUpdatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
                if (((realUpdatedRows != null) 
                            && (0 < realUpdatedRows.Length))) {
                    result = (result + this._wellInfosTableAdapter.Update(((System.Data.DataRow[])(realUpdatedRows))));
                    allChangedRows.AddRange(realUpdatedRows);
                }
            }
            if ((this._valveLogTableAdapter != null)) {
                System.Data.DataRow[] updatedRows = dataSet.ValveLog.Select(null, null, System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] realUpdatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
                if (((realUpdatedRows != null) 
                            && (0 < realUpdatedRows.Length))) {
                    result = (result + this._valveLogTableAdapter.Update(((System.Data.DataRow[])(realUpdatedRows))));
                    allChangedRows.AddRange(realUpdatedRows);
                }
            }
            if ((this._sampleInfosTableAdapter != null)) {
                System.Data.DataRow[] updatedRows = dataSet.SampleInfos.Select(null, null, System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] realUpdatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
                if (((realUpdatedRows != null) 
                            && (0 < realUpdatedRows.Length))) {
                    result = (result + this._sampleInfosTableAdapter.Update(((System.Data.DataRow[])(realUpdatedRows))));
                    allChangedRows.AddRange(realUpdatedRows);
                }
            }
            if ((this._wellsTableAdapter != null)) {
                System.Data.DataRow[] updatedRows = dataSet.Wells.Select(null, null, System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] realUpdatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
                if (((realUpdatedRows != null) 
                            && (0 < realUpdatedRows.Length))) {
                    result = (result + this._wellsTableAdapter.Update(((System.Data.DataRow[])(realUpdatedRows))));
                    allChangedRows.AddRange(realUpdatedRows);
                }
            }
            if ((this._versionHistoryTableAdapter != null)) {
                System.Data.DataRow[] updatedRows = dataSet.VersionHistory.Select(null, null, System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] realUpdatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
                if (((realUpdatedRows != null) 
                            && (0 < realUpdatedRows.Length))) {
                    result = (result + this._versionHistoryTableAdapter.Update(((System.Data.DataRow[])(realUpdatedRows))));
                    allChangedRows.AddRange(realUpdatedRows);
                }
            }
            if ((this._correctionROIsTableAdapter != null)) {
                System.Data.DataRow[] updatedRows = dataSet.CorrectionROIs.Select(null, null, System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] realUpdatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
                if (((realUpdatedRows != null) 
                            && (0 < realUpdatedRows.Length))) {
                    result = (result + this._correctionROIsTableAdapter.Update(((System.Data.DataRow[])(realUpdatedRows))));
                    allChangedRows.AddRange(realUpdatedRows);
                }
            }
            if ((this._appliedCompoundsTableAdapter != null)) {
                System.Data.DataRow[] updatedRows = dataSet.AppliedCompounds.Select(null, null, System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] realUpdatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
                if (((realUpdatedRows != null) 
                            && (0 < realUpdatedRows.Length))) {
                    result = (result + this._appliedCompoundsTableAdapter.Update(((System.Data.DataRow[])(realUpdatedRows))));
                    allChangedRows.AddRange(realUpdatedRows);
                }
            }
            if ((this._resultsTableAdapter != null)) {
                System.Data.DataRow[] updatedRows = dataSet.Results.Select(null, null, System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] realUpdatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
                if (((realUpdatedRows != null) 
                            && (0 < realUpdatedRows.Length))) {
                    result = (result + this._resultsTableAdapter.Update(((System.Data.DataRow[])(realUpdatedRows))));
                    allChangedRows.AddRange(realUpdatedRows);
                }
            }
            if ((this._sampleTableAdapter != null)) {
                System.Data.DataRow[] updatedRows = dataSet.Sample.Select(null, null, System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] realUpdatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
                if (((realUpdatedRows != null) 
                            && (0 < realUpdatedRows.Length))) {
                    result = (result + this._sampleTableAdapter.Update(((System.Data.DataRow[])(realUpdatedRows))));
                    allChangedRows.AddRange(realUpdatedRows);
                }
            }
            if ((this._rOICompoundsTableAdapter != null)) {
                System.Data.DataRow[] updatedRows = dataSet.ROICompounds.Select(null, null, System.Data.DataViewRowState.ModifiedCurrent);
                System.Data.DataRow[] realUpdatedRows = this.GetRealUpdatedRows(updatedRows, allAddedRows);
                if (((realUpdatedRows != null) 
                            && (0 < realUpdatedRows.Length))) {
                    result = (result + this._rOICompoundsTableAdapter.Update(((System.Data.DataRow[])(realUpdatedRows))));
                    allChangedRows.AddRange(realUpdatedRows);
                }
            }
            return result;
        }
        
        /// <summary>
        ///Insert rows in top-down order.
        ///</summary>
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        private int UpdateInsertedRows(Roboocyte2DataSet dataSet, List<System.Data.DataRow> allAddedRows) {
            int result = 0;
            if ((this._platesTableAdapter != null)) {
                System.Data.DataRow[] addedRows = dataSet.Plates.Select(null, null, System.Data.DataViewRowState.Added);
                if (((addedRows != null) 
                            && (0 < addedRows.Length))) {
                    result = (result + this._platesTableAdapter.Update(((System.Data.DataRow[])(addedRows))));
                    allAddedRows.AddRange(addedRows);
                }
            }
            if ((this._plateRecordingsTableAdapter != null)) {
                System.Data.DataRow[] addedRows = dataSet.PlateRecordings.Select(null, null, System.Data.DataViewRowState.Added);
                if (((addedRows != null) 
                            && (0 < addedRows.Length))) {
                    result = (result + this._plateRecordingsTableAdapter.Update(((System.Data.DataRow[])(addedRows))));
                    allAddedRows.AddRange(addedRows);
                }
            }
            if ((this._analysisROIsTableAdapter != null)) {
                System.Data.DataRow[] addedRows = dataSet.AnalysisROIs.Select(null, null, System.Data.DataViewRowState.Added);
                if (((addedRows != null) 
                            && (0 < addedRows.Length))) {
                    result = (result + this._analysisROIsTableAdapter.Update(((System.Data.DataRow[])(addedRows))));
                    allAddedRows.AddRange(addedRows);
                }
            }
            if ((this._wellInfosTableAdapter != null)) {
                System.Data.DataRow[] addedRows = dataSet.WellInfos.Select(null, null, System.Data.DataViewRowState.Added);
                if (((addedRows != null) 
                            && (0 < addedRows.Length))) {
                    result = (result + this._wellInfosTableAdapter.Update(((System.Data.DataRow[])(addedRows))));
                    allAddedRows.AddRange(addedRows);
                }
            }
            if ((this._valveLogTableAdapter != null)) {
                System.Data.DataRow[] addedRows = dataSet.ValveLog.Select(null, null, System.Data.DataViewRowState.Added);
                if (((addedRows != null) 
                            && (0 < addedRows.Length))) {
                    result = (result + this._valveLogTableAdapter.Update(((System.Data.DataRow[])(addedRows))));
                    allAddedRows.AddRange(addedRows);
                }
            }
            if ((this._sampleInfosTableAdapter != null)) {
                System.Data.DataRow[] addedRows = dataSet.SampleInfos.Select(null, null, System.Data.DataViewRowState.Added);
                if (((addedRows != null) 
                            && (0 < addedRows.Length))) {
                    result = (result + this._sampleInfosTableAdapter.Update(((System.Data.DataRow[])(addedRows))));
                    allAddedRows.AddRange(addedRows);
                }
            }
            if ((this._wellsTableAdapter != null)) {
                System.Data.DataRow[] addedRows = dataSet.Wells.Select(null, null, System.Data.DataViewRowState.Added);
                if (((addedRows != null) 
                            && (0 < addedRows.Length))) {
                    result = (result + this._wellsTableAdapter.Update(((System.Data.DataRow[])(addedRows))));
                    allAddedRows.AddRange(addedRows);
                }
            }
            if ((this._versionHistoryTableAdapter != null)) {
                System.Data.DataRow[] addedRows = dataSet.VersionHistory.Select(null, null, System.Data.DataViewRowState.Added);
                if (((addedRows != null) 
                            && (0 < addedRows.Length))) {
                    result = (result + this._versionHistoryTableAdapter.Update(((System.Data.DataRow[])(addedRows))));
                    allAddedRows.AddRange(addedRows);
                }
            }
            if ((this._correctionROIsTableAdapter != null)) {
                System.Data.DataRow[] addedRows = dataSet.CorrectionROIs.Select(null, null, System.Data.DataViewRowState.Added);
                if (((addedRows != null) 
                            && (0 < addedRows.Length))) {
                    result = (result + this._correctionROIsTableAdapter.Update(((System.Data.DataRow[])(addedRows))));
                    allAddedRows.AddRange(addedRows);
                }
            }
            if ((this._appliedCompoundsTableAdapter != null)) {
                System.Data.DataRow[] addedRows = dataSet.AppliedCompounds.Select(null, null, System.Data.DataViewRowState.Added);
                if (((addedRows != null) 
                            && (0 < addedRows.Length))) {
                    result = (result + this._appliedCompoundsTableAdapter.Update(((System.Data.DataRow[])(addedRows))));
                    allAddedRows.AddRange(addedRows);
                }
            }
            if ((this._resultsTableAdapter != null)) {
                System.Data.DataRow[] addedRows = dataSet.Results.Select(null, null, System.Data.DataViewRowState.Added);
                if (((addedRows != null) 
                            && (0 < addedRows.Length))) {
                    result = (result + this._resultsTableAdapter.Update(((System.Data.DataRow[])(addedRows))));
                    allAddedRows.AddRange(addedRows);
                }
            }
            if ((this._sampleTableAdapter != null)) {
                System.Data.DataRow[] addedRows = dataSet.Sample.Select(null, null, System.Data.DataViewRowState.Added);
                if (((addedRows != null) 
                            && (0 < addedRows.Length))) {
                    result = (result + this._sampleTableAdapter.Update(((System.Data.DataRow[])(addedRows))));
                    allAddedRows.AddRange(addedRows);
                }
            }
            if ((this._rOICompoundsTableAdapter != null)) {
                System.Data.DataRow[] addedRows = dataSet.ROICompounds.Select(null, null, System.Data.DataViewRowState.Added);
                if (((addedRows != null) 
                            && (0 < addedRows.Length))) {
                    result = (result + this._rOICompoundsTableAdapter.Update(((System.Data.DataRow[])(addedRows))));
                    allAddedRows.AddRange(addedRows);
                }
            }
            return result;
        }
        
        /// <summary>
        ///Delete rows in bottom-up order.
        ///</summary>
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        private int UpdateDeletedRows(Roboocyte2DataSet dataSet, List<System.Data.DataRow> allChangedRows) {
            int result = 0;
            if ((this._rOICompoundsTableAdapter != null)) {
                System.Data.DataRow[] deletedRows = dataSet.ROICompounds.Select(null, null, System.Data.DataViewRowState.Deleted);
                if (((deletedRows != null) 
                            && (0 < deletedRows.Length))) {
                    result = (result + this._rOICompoundsTableAdapter.Update(((System.Data.DataRow[])(deletedRows))));
                    allChangedRows.AddRange(deletedRows);
                }
            }
            if ((this._sampleTableAdapter != null)) {
                System.Data.DataRow[] deletedRows = dataSet.Sample.Select(null, null, System.Data.DataViewRowState.Deleted);
                if (((deletedRows != null) 
                            && (0 < deletedRows.Length))) {
                    result = (result + this._sampleTableAdapter.Update(((System.Data.DataRow[])(deletedRows))));
                    allChangedRows.AddRange(deletedRows);
                }
            }
            if ((this._resultsTableAdapter != null)) {
                System.Data.DataRow[] deletedRows = dataSet.Results.Select(null, null, System.Data.DataViewRowState.Deleted);
                if (((deletedRows != null) 
                            && (0 < deletedRows.Length))) {
                    result = (result + this._resultsTableAdapter.Update(((System.Data.DataRow[])(deletedRows))));
                    allChangedRows.AddRange(deletedRows);
                }
            }
            if ((this._appliedCompoundsTableAdapter != null)) {
                System.Data.DataRow[] deletedRows = dataSet.AppliedCompounds.Select(null, null, System.Data.DataViewRowState.Deleted);
                if (((deletedRows != null) 
                            && (0 < deletedRows.Length))) {
                    result = (result + this._appliedCompoundsTableAdapter.Update(((System.Data.DataRow[])(deletedRows))));
                    allChangedRows.AddRange(deletedRows);
                }
            }
            if ((this._correctionROIsTableAdapter != null)) {
                System.Data.DataRow[] deletedRows = dataSet.CorrectionROIs.Select(null, null, System.Data.DataViewRowState.Deleted);
                if (((deletedRows != null) 
                            && (0 < deletedRows.Length))) {
                    result = (result + this._correctionROIsTableAdapter.Update(((System.Data.DataRow[])(deletedRows))));
                    allChangedRows.AddRange(deletedRows);
                }
            }
            if ((this._versionHistoryTableAdapter != null)) {
                System.Data.DataRow[] deletedRows = dataSet.VersionHistory.Select(null, null, System.Data.DataViewRowState.Deleted);
                if (((deletedRows != null) 
                            && (0 < deletedRows.Length))) {
                    result = (result + this._versionHistoryTableAdapter.Update(((System.Data.DataRow[])(deletedRows))));
                    allChangedRows.AddRange(deletedRows);
                }
            }
            if ((this._wellsTableAdapter != null)) {
                System.Data.DataRow[] deletedRows = dataSet.Wells.Select(null, null, System.Data.DataViewRowState.Deleted);
                if (((deletedRows != null) 
                            && (0 < deletedRows.Length))) {
                    result = (result + this._wellsTableAdapter.Update(((System.Data.DataRow[])(deletedRows))));
                    allChangedRows.AddRange(deletedRows);
                }
            }
            if ((this._sampleInfosTableAdapter != null)) {
                System.Data.DataRow[] deletedRows = dataSet.SampleInfos.Select(null, null, System.Data.DataViewRowState.Deleted);
                if (((deletedRows != null) 
                            && (0 < deletedRows.Length))) {
                    result = (result + this._sampleInfosTableAdapter.Update(((System.Data.DataRow[])(deletedRows))));
                    allChangedRows.AddRange(deletedRows);
                }
            }
            if ((this._valveLogTableAdapter != null)) {
                System.Data.DataRow[] deletedRows = dataSet.ValveLog.Select(null, null, System.Data.DataViewRowState.Deleted);
                if (((deletedRows != null) 
                            && (0 < deletedRows.Length))) {
                    result = (result + this._valveLogTableAdapter.Update(((System.Data.DataRow[])(deletedRows))));
                    allChangedRows.AddRange(deletedRows);
                }
            }
            if ((this._wellInfosTableAdapter != null)) {
                System.Data.DataRow[] deletedRows = dataSet.WellInfos.Select(null, null, System.Data.DataViewRowState.Deleted);
                if (((deletedRows != null) 
                            && (0 < deletedRows.Length))) {
                    result = (result + this._wellInfosTableAdapter.Update(((System.Data.DataRow[])(deletedRows))));
                    allChangedRows.AddRange(deletedRows);
                }
            }
            if ((this._analysisROIsTableAdapter != null)) {
                System.Data.DataRow[] deletedRows = dataSet.AnalysisROIs.Select(null, null, System.Data.DataViewRowState.Deleted);
                if (((deletedRows != null) 
                            && (0 < deletedRows.Length))) {
                    result = (result + this._analysisROIsTableAdapter.Update(((System.Data.DataRow[])(deletedRows))));
                    allChangedRows.AddRange(deletedRows);
                }
            }
            if ((this._plateRecordingsTableAdapter != null)) {
                System.Data.DataRow[] deletedRows = dataSet.PlateRecordings.Select(null, null, System.Data.DataViewRowState.Deleted);
                if (((deletedRows != null) 
                            && (0 < deletedRows.Length))) {
                    result = (result + this._plateRecordingsTableAdapter.Update(((System.Data.DataRow[])(deletedRows))));
                    allChangedRows.AddRange(deletedRows);
                }
            }
            if ((this._platesTableAdapter != null)) {
                System.Data.DataRow[] deletedRows = dataSet.Plates.Select(null, null, System.Data.DataViewRowState.Deleted);
                if (((deletedRows != null) 
                            && (0 < deletedRows.Length))) {
                    result = (result + this._platesTableAdapter.Update(((System.Data.DataRow[])(deletedRows))));
                    allChangedRows.AddRange(deletedRows);
                }
            }
            return result;
        }
        
        /// <summary>
        ///Remove inserted rows that become updated rows after calling TableAdapter.Update(inserted rows) first
        ///</summary>
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        private System.Data.DataRow[] GetRealUpdatedRows(System.Data.DataRow[] updatedRows, List<System.Data.DataRow> allAddedRows) {
            if (((updatedRows == null) 
                        || (updatedRows.Length < 1))) {
                return updatedRows;
            }
            if (((allAddedRows == null) 
                        || (allAddedRows.Count < 1))) {
                return updatedRows;
            }
            List<System.Data.DataRow> realUpdatedRows = new List<System.Data.DataRow>();
            for (int i = 0; (i < updatedRows.Length); i = (i + 1)) {
                System.Data.DataRow row = updatedRows[i];
                if ((allAddedRows.Contains(row) == false)) {
                    realUpdatedRows.Add(row);
                }
            }
            return realUpdatedRows.ToArray();
        }
        
        /// <summary>
        ///Update Order Option
        ///</summary>
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public enum UpdateOrderOption {
            
            InsertUpdateDelete = 0,
            
            UpdateInsertDelete = 1,
        }
        
        /// <summary>
        ///Used to sort self-referenced table's rows
        ///</summary>
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private class SelfReferenceComparer : object, IComparer<System.Data.DataRow> {
            
            private System.Data.DataRelation _relation;

            private int _childFirst;


            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal SelfReferenceComparer(System.Data.DataRelation relation, bool childFirst) {
                this._relation = relation;
                if (childFirst) {
                    this._childFirst = -1;
                }
                else {
                    this._childFirst = 1;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private System.Data.DataRow GetRoot(System.Data.DataRow row, out int distance) {
                System.Data.DataRow root = row;
                distance = 0;
                
                System.Collections.Generic.IDictionary<System.Data.DataRow, System.Data.DataRow> traversedRows = new System.Collections.Generic.Dictionary<System.Data.DataRow, System.Data.DataRow>();
                traversedRows[row] = row;
                
                System.Data.DataRow parent = row.GetParentRow(this._relation, System.Data.DataRowVersion.Default);
                while ((parent != null) 
                            && (traversedRows.ContainsKey(parent) == false)) {
                    distance = (distance + 1);
                    root = parent;
                    traversedRows[parent] = parent;
                    parent = parent.GetParentRow(this._relation, System.Data.DataRowVersion.Default);
                }
                if ((distance == 0)) {
                    traversedRows.Clear();
                    traversedRows[row] = row;
                    parent = row.GetParentRow(this._relation, System.Data.DataRowVersion.Original);
                    while (((parent != null) 
                                && (traversedRows.ContainsKey(parent) == false))) {
                        distance = (distance + 1);
                        root = parent;
                        traversedRows[parent] = parent;
                        parent = parent.GetParentRow(this._relation, System.Data.DataRowVersion.Original);
                    }
                }
                return root;
            }
            
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [DebuggerNonUserCodeAttribute()]
            public int Compare(System.Data.DataRow row1, System.Data.DataRow row2) {
                if ((object.ReferenceEquals(row1, row2) == true)) {
                    return 0;
                }
                if ((row1 == null)) {
                    return -1;
                }
                if ((row2 == null)) {
                    return 1;
                }
                int distance1 = 0;
                System.Data.DataRow root1 = this.GetRoot(row1, out distance1);
                int distance2 = 0;
                System.Data.DataRow root2 = this.GetRoot(row2, out distance2);
                if ((object.ReferenceEquals(root1, root2) == true)) {
                    return (this._childFirst * distance1.CompareTo(distance2));
                }
                else if ((root1.Table.Rows.IndexOf(root1) < root2.Table.Rows.IndexOf(root2))) {
                    return -1;
                }
                else {
                    return 1;
                }
            }
        }
        
        /// <summary>
        ///Update all changes to the dataset.
        ///</summary>
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        public virtual int UpdateAll(Roboocyte2DataSet dataSet) {
            if ((dataSet == null)) {
                throw new System.ArgumentNullException("dataSet");
            }
            if ((dataSet.HasChanges() == false)) {
                return 0;
            }
            if (((this._analysisROIsTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._analysisROIsTableAdapter.Connection) == false))) {
                throw new System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
                        "tring.");
            }
            if (((this._appliedCompoundsTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._appliedCompoundsTableAdapter.Connection) == false))) {
                throw new System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
                        "tring.");
            }
            if (((this._correctionROIsTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._correctionROIsTableAdapter.Connection) == false))) {
                throw new System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
                        "tring.");
            }
            if (((this._plateRecordingsTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._plateRecordingsTableAdapter.Connection) == false))) {
                throw new System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
                        "tring.");
            }
            if (((this._platesTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._platesTableAdapter.Connection) == false))) {
                throw new System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
                        "tring.");
            }
            if (((this._resultsTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._resultsTableAdapter.Connection) == false))) {
                throw new System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
                        "tring.");
            }
            if (((this._rOICompoundsTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._rOICompoundsTableAdapter.Connection) == false))) {
                throw new System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
                        "tring.");
            }
            if (((this._sampleTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._sampleTableAdapter.Connection) == false))) {
                throw new System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
                        "tring.");
            }
            if (((this._sampleInfosTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._sampleInfosTableAdapter.Connection) == false))) {
                throw new System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
                        "tring.");
            }
            if (((this._valveLogTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._valveLogTableAdapter.Connection) == false))) {
                throw new System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
                        "tring.");
            }
            if (((this._versionHistoryTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._versionHistoryTableAdapter.Connection) == false))) {
                throw new System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
                        "tring.");
            }
            if (((this._wellInfosTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._wellInfosTableAdapter.Connection) == false))) {
                throw new System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
                        "tring.");
            }
            if (((this._wellsTableAdapter != null) 
                        && (this.MatchTableAdapterConnection(this._wellsTableAdapter.Connection) == false))) {
                throw new System.ArgumentException("All TableAdapters managed by a TableAdapterManager must use the same connection s" +
                        "tring.");
            }
            IDbConnection workConnection = this.Connection;
            if ((workConnection == null)) {
                throw new System.ApplicationException("TableAdapterManager contains no connection information. Set each TableAdapterMan" +
                        "ager TableAdapter property to a valid TableAdapter instance.");
            }
            bool workConnOpened = false;
            if (((workConnection.State & System.Data.ConnectionState.Broken) 
                        == System.Data.ConnectionState.Broken)) {
                workConnection.Close();
            }
            if ((workConnection.State == System.Data.ConnectionState.Closed)) {
                workConnection.Open();
                workConnOpened = true;
            }
            System.Data.IDbTransaction workTransaction = workConnection.BeginTransaction();
            if ((workTransaction == null)) {
                throw new System.ApplicationException("The transaction cannot begin. The current data connection does not support tran" +
                        "sactions or the current state is not allowing the transaction to begin.");
            }
            List<System.Data.DataRow> allChangedRows = new List<System.Data.DataRow>();
            List<System.Data.DataRow> allAddedRows = new List<System.Data.DataRow>();
            List<System.Data.Common.DataAdapter> adaptersWithAcceptChangesDuringUpdate = new List<System.Data.Common.DataAdapter>();
            System.Collections.Generic.Dictionary<object, IDbConnection> revertConnections = new System.Collections.Generic.Dictionary<object, IDbConnection>();
            int result = 0;
            System.Data.DataSet backupDataSet = null;
            if (this.BackupDataSetBeforeUpdate) {
                backupDataSet = new System.Data.DataSet();
                backupDataSet.Merge(dataSet);
            }
            try {
                // ---- Prepare for update -----------
                if ((this._analysisROIsTableAdapter != null)) {
                    revertConnections.Add(this._analysisROIsTableAdapter, this._analysisROIsTableAdapter.Connection);
                    this._analysisROIsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(workConnection));
                    this._analysisROIsTableAdapter.Transaction = ((System.Data.OleDb.OleDbTransaction)(workTransaction));
                    if (this._analysisROIsTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._analysisROIsTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._analysisROIsTableAdapter.Adapter);
                    }
                }
                if ((this._appliedCompoundsTableAdapter != null)) {
                    revertConnections.Add(this._appliedCompoundsTableAdapter, this._appliedCompoundsTableAdapter.Connection);
                    this._appliedCompoundsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(workConnection));
                    this._appliedCompoundsTableAdapter.Transaction = ((System.Data.OleDb.OleDbTransaction)(workTransaction));
                    if (this._appliedCompoundsTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._appliedCompoundsTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._appliedCompoundsTableAdapter.Adapter);
                    }
                }
                if ((this._correctionROIsTableAdapter != null)) {
                    revertConnections.Add(this._correctionROIsTableAdapter, this._correctionROIsTableAdapter.Connection);
                    this._correctionROIsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(workConnection));
                    this._correctionROIsTableAdapter.Transaction = ((System.Data.OleDb.OleDbTransaction)(workTransaction));
                    if (this._correctionROIsTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._correctionROIsTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._correctionROIsTableAdapter.Adapter);
                    }
                }
                if ((this._plateRecordingsTableAdapter != null)) {
                    revertConnections.Add(this._plateRecordingsTableAdapter, this._plateRecordingsTableAdapter.Connection);
                    this._plateRecordingsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(workConnection));
                    this._plateRecordingsTableAdapter.Transaction = ((System.Data.OleDb.OleDbTransaction)(workTransaction));
                    if (this._plateRecordingsTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._plateRecordingsTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._plateRecordingsTableAdapter.Adapter);
                    }
                }
                if ((this._platesTableAdapter != null)) {
                    revertConnections.Add(this._platesTableAdapter, this._platesTableAdapter.Connection);
                    this._platesTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(workConnection));
                    this._platesTableAdapter.Transaction = ((System.Data.OleDb.OleDbTransaction)(workTransaction));
                    if (this._platesTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._platesTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._platesTableAdapter.Adapter);
                    }
                }
                if ((this._resultsTableAdapter != null)) {
                    revertConnections.Add(this._resultsTableAdapter, this._resultsTableAdapter.Connection);
                    this._resultsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(workConnection));
                    this._resultsTableAdapter.Transaction = ((System.Data.OleDb.OleDbTransaction)(workTransaction));
                    if (this._resultsTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._resultsTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._resultsTableAdapter.Adapter);
                    }
                }
                if ((this._rOICompoundsTableAdapter != null)) {
                    revertConnections.Add(this._rOICompoundsTableAdapter, this._rOICompoundsTableAdapter.Connection);
                    this._rOICompoundsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(workConnection));
                    this._rOICompoundsTableAdapter.Transaction = ((System.Data.OleDb.OleDbTransaction)(workTransaction));
                    if (this._rOICompoundsTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._rOICompoundsTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._rOICompoundsTableAdapter.Adapter);
                    }
                }
                if ((this._sampleTableAdapter != null)) {
                    revertConnections.Add(this._sampleTableAdapter, this._sampleTableAdapter.Connection);
                    this._sampleTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(workConnection));
                    this._sampleTableAdapter.Transaction = ((System.Data.OleDb.OleDbTransaction)(workTransaction));
                    if (this._sampleTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._sampleTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._sampleTableAdapter.Adapter);
                    }
                }
                if ((this._sampleInfosTableAdapter != null)) {
                    revertConnections.Add(this._sampleInfosTableAdapter, this._sampleInfosTableAdapter.Connection);
                    this._sampleInfosTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(workConnection));
                    this._sampleInfosTableAdapter.Transaction = ((System.Data.OleDb.OleDbTransaction)(workTransaction));
                    if (this._sampleInfosTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._sampleInfosTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._sampleInfosTableAdapter.Adapter);
                    }
                }
                if ((this._valveLogTableAdapter != null)) {
                    revertConnections.Add(this._valveLogTableAdapter, this._valveLogTableAdapter.Connection);
                    this._valveLogTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(workConnection));
                    this._valveLogTableAdapter.Transaction = ((System.Data.OleDb.OleDbTransaction)(workTransaction));
                    if (this._valveLogTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._valveLogTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._valveLogTableAdapter.Adapter);
                    }
                }
                if ((this._versionHistoryTableAdapter != null)) {
                    revertConnections.Add(this._versionHistoryTableAdapter, this._versionHistoryTableAdapter.Connection);
                    this._versionHistoryTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(workConnection));
                    this._versionHistoryTableAdapter.Transaction = ((System.Data.OleDb.OleDbTransaction)(workTransaction));
                    if (this._versionHistoryTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._versionHistoryTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._versionHistoryTableAdapter.Adapter);
                    }
                }
                if ((this._wellInfosTableAdapter != null)) {
                    revertConnections.Add(this._wellInfosTableAdapter, this._wellInfosTableAdapter.Connection);
                    this._wellInfosTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(workConnection));
                    this._wellInfosTableAdapter.Transaction = ((System.Data.OleDb.OleDbTransaction)(workTransaction));
                    if (this._wellInfosTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._wellInfosTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._wellInfosTableAdapter.Adapter);
                    }
                }
                if ((this._wellsTableAdapter != null)) {
                    revertConnections.Add(this._wellsTableAdapter, this._wellsTableAdapter.Connection);
                    this._wellsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(workConnection));
                    this._wellsTableAdapter.Transaction = ((System.Data.OleDb.OleDbTransaction)(workTransaction));
                    if (this._wellsTableAdapter.Adapter.AcceptChangesDuringUpdate) {
                        this._wellsTableAdapter.Adapter.AcceptChangesDuringUpdate = false;
                        adaptersWithAcceptChangesDuringUpdate.Add(this._wellsTableAdapter.Adapter);
                    }
                }

                // ---- Perform updates -----------
                if ((this.UpdateOrder == UpdateOrderOption.UpdateInsertDelete)) {
                    result = (result + this.UpdateUpdatedRows(dataSet, allChangedRows, allAddedRows));
                    result = (result + this.UpdateInsertedRows(dataSet, allAddedRows));
                }
                else {
                    result = (result + this.UpdateInsertedRows(dataSet, allAddedRows));
                    result = (result + this.UpdateUpdatedRows(dataSet, allChangedRows, allAddedRows));
                }
                result = (result + this.UpdateDeletedRows(dataSet, allChangedRows));
                
                // ---- Commit updates -----------
                workTransaction.Commit();
                if ((0 < allAddedRows.Count)) {
                    System.Data.DataRow[] rows = new System.Data.DataRow[allAddedRows.Count];
                    allAddedRows.CopyTo(rows);
                    for (int i = 0; (i < rows.Length); i = (i + 1)) {
                        System.Data.DataRow row = rows[i];
                        row.AcceptChanges();
                    }
                }
                if ((0 < allChangedRows.Count)) {
                    System.Data.DataRow[] rows = new System.Data.DataRow[allChangedRows.Count];
                    allChangedRows.CopyTo(rows);
                    for (int i = 0; (i < rows.Length); i = (i + 1)) {
                        System.Data.DataRow row = rows[i];
                        row.AcceptChanges();
                    }
                }
            }
            catch (System.Exception ex) {
                workTransaction.Rollback();
                // ---- Restore the dataset -----------
                if (this.BackupDataSetBeforeUpdate) {
                    dataSet.Clear();
                    dataSet.Merge(backupDataSet);
                }
                else {
                    if ((0 < allAddedRows.Count)) {
                        System.Data.DataRow[] rows = new System.Data.DataRow[allAddedRows.Count];
                        allAddedRows.CopyTo(rows);
                        for (int i = 0; (i < rows.Length); i = (i + 1)) {
                            System.Data.DataRow row = rows[i];
                            row.AcceptChanges();
                            row.SetAdded();
                        }
                    }
                }
                throw ex;
            }
            finally {
                if (workConnOpened) {
                    workConnection.Close();
                }
                if ((this._analysisROIsTableAdapter != null)) {
                    this._analysisROIsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(revertConnections[this._analysisROIsTableAdapter]));
                    this._analysisROIsTableAdapter.Transaction = null;
                }
                if ((this._appliedCompoundsTableAdapter != null)) {
                    this._appliedCompoundsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(revertConnections[this._appliedCompoundsTableAdapter]));
                    this._appliedCompoundsTableAdapter.Transaction = null;
                }
                if ((this._correctionROIsTableAdapter != null)) {
                    this._correctionROIsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(revertConnections[this._correctionROIsTableAdapter]));
                    this._correctionROIsTableAdapter.Transaction = null;
                }
                if ((this._plateRecordingsTableAdapter != null)) {
                    this._plateRecordingsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(revertConnections[this._plateRecordingsTableAdapter]));
                    this._plateRecordingsTableAdapter.Transaction = null;
                }
                if ((this._platesTableAdapter != null)) {
                    this._platesTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(revertConnections[this._platesTableAdapter]));
                    this._platesTableAdapter.Transaction = null;
                }
                if ((this._resultsTableAdapter != null)) {
                    this._resultsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(revertConnections[this._resultsTableAdapter]));
                    this._resultsTableAdapter.Transaction = null;
                }
                if ((this._rOICompoundsTableAdapter != null)) {
                    this._rOICompoundsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(revertConnections[this._rOICompoundsTableAdapter]));
                    this._rOICompoundsTableAdapter.Transaction = null;
                }
                if ((this._sampleTableAdapter != null)) {
                    this._sampleTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(revertConnections[this._sampleTableAdapter]));
                    this._sampleTableAdapter.Transaction = null;
                }
                if ((this._sampleInfosTableAdapter != null)) {
                    this._sampleInfosTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(revertConnections[this._sampleInfosTableAdapter]));
                    this._sampleInfosTableAdapter.Transaction = null;
                }
                if ((this._valveLogTableAdapter != null)) {
                    this._valveLogTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(revertConnections[this._valveLogTableAdapter]));
                    this._valveLogTableAdapter.Transaction = null;
                }
                if ((this._versionHistoryTableAdapter != null)) {
                    this._versionHistoryTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(revertConnections[this._versionHistoryTableAdapter]));
                    this._versionHistoryTableAdapter.Transaction = null;
                }
                if ((this._wellInfosTableAdapter != null)) {
                    this._wellInfosTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(revertConnections[this._wellInfosTableAdapter]));
                    this._wellInfosTableAdapter.Transaction = null;
                }
                if ((this._wellsTableAdapter != null)) {
                    this._wellsTableAdapter.Connection = ((System.Data.OleDb.OleDbConnection)(revertConnections[this._wellsTableAdapter]));
                    this._wellsTableAdapter.Transaction = null;
                }
                if ((0 < adaptersWithAcceptChangesDuringUpdate.Count)) {
                    System.Data.Common.DataAdapter[] adapters = new System.Data.Common.DataAdapter[adaptersWithAcceptChangesDuringUpdate.Count];
                    adaptersWithAcceptChangesDuringUpdate.CopyTo(adapters);
                    for (int i = 0; (i < adapters.Length); i = (i + 1)) {
                        System.Data.Common.DataAdapter adapter = adapters[i];
                        adapter.AcceptChangesDuringUpdate = true;
                    }
                }
            }
            return result;
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        protected virtual void SortSelfReferenceRows(System.Data.DataRow[] rows, System.Data.DataRelation relation, bool childFirst) {
            System.Array.Sort(rows, new SelfReferenceComparer(relation, childFirst));
        }

        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        protected virtual bool MatchTableAdapterConnection(System.Data.IDbConnection inputConnection) {
            if ((this._connection != null)) {
                return true;
            }
            if (((this.Connection == null) 
                        || (inputConnection == null))) {
                return true;
            }
            if (string.Equals(this.Connection.ConnectionString, inputConnection.ConnectionString, StringComparison.Ordinal)) {
                return true;
            }
            return false;
        }
    }
}

-- A new plate database as version 1 of the schema left it. DBVersionUpdater.PerformDBUpdate brings
-- it to version 2, as the program does when it opens a database.
CREATE TABLE Plates (ID INTEGER PRIMARY KEY AUTOINCREMENT, PlateID Text, PlateType Text, [Rows] Int, [Columns] Int,
  PlateDate DateTime, Comment Text, PlateGUID Text, FileName Text, ImportDate DateTime, RoboInjectVersion Text,
  Roboocyte2Version Text, RoboInjectManual Int, CultureName Text,
  SpareText1 Text, SpareNumber1 Int, SpareText2 Text, SpareNumber2 Int, SpareText3 Text, SpareNumber3 Int);

CREATE TABLE Sample (ID INTEGER PRIMARY KEY AUTOINCREMENT, PlateGUID Text, PlateID Text, SampleID Int, UserID Text,
  SampleName Text, SampleType Int, SampleTypeString Text, Concentration Text);

CREATE TABLE Wells (ID INTEGER PRIMARY KEY AUTOINCREMENT, PlateGUID Text, PlateID Text, WellID Int, WellName Text,
  Recorded Bit, Analyzed Bit, IsVoid Bit);

CREATE TABLE SampleInfos (ID INTEGER PRIMARY KEY AUTOINCREMENT, PlateGUID Text, PlateID Text, WellID Int, SampleID Int,
  Injected Bit, InjectionDate DateTime, MountImpalementPos Int, MountImpalementVelocity Int, WaitAfterImpalement Int,
  MountInjectionPos Int, MountInjectionVelocity Int, InjectVolume Double, InjectVelocity Int, InjectPrePause Int,
  InjectPostPause Int, InjectionType Int, InjectionTypeString Text);

CREATE TABLE WellInfos (ID INTEGER PRIMARY KEY AUTOINCREMENT, PlateGUID Text, PlateID Text, WellID Int,
  [Timestamp] DateTime, [Key] Text, [Value] Text,
  SpareText1 Text, SpareNumber1 Int, SpareText2 Text, SpareNumber2 Int, SpareText3 Text, SpareNumber3 Int);

CREATE TABLE VersionHistory (ID INTEGER PRIMARY KEY AUTOINCREMENT, DatabaseVersion Int, VersionDate DateTime,
  VersionInfo Text, ProgramVersionRoboInject Text, ProgramVersionRoboocyte2 Text,
  SpareText1 Text, SpareNumber1 Int, SpareText2 Text, SpareNumber2 Int, SpareText3 Text, SpareNumber3 Int);

CREATE TABLE ValveLog (ID INTEGER PRIMARY KEY AUTOINCREMENT, PlateGUID Text, PlateID Text);

CREATE TABLE Results (ID INTEGER PRIMARY KEY AUTOINCREMENT, PlateGUID Text, PlateID Text);

CREATE TABLE PlateRecordings (ID INTEGER PRIMARY KEY AUTOINCREMENT, RecordingID Int, PlateGUID Text, PlateID Text,
  WellRecordingID Int, TimestampStart DateTime, TimestampStop DateTime, WellID Int, [Row] Int, [Column] Int, Series Int,
  [Group] Int, RecordingType Int, RecordingTypeString Text, RecordingTag Int, RecordingTagString Text, RecordingMode Int,
  RecordingModeString Text, ScriptFileName Text, SampleRateUV Int, SampleRateUS Int, SampleRateUC Int, SampleRateIC Int,
  LeakSubtractionEnabled Bit, FirstLeakRecordingID Int, LeakHoldingVoltage Int, LeakSweeps Int, LeakType Int,
  LeakTypeString Text, LeakSubtractionOn Bit, RelevantVoltage Int, IsIVCurve Bit, IVCurveID Int, IVRecordingIndex Int,
  IVProtocolName Text, Enabled Bit, Canceled Bit,
  SpareText1 Text, SpareNumber1 Int, SpareText2 Text, SpareNumber2 Int, SpareText3 Text, SpareNumber3 Int);

CREATE TABLE AppliedCompounds (ID INTEGER PRIMARY KEY AUTOINCREMENT, RecordingID Int, PlateGUID Text, PlateID Text,
  WellID Int, WellRecordingID Int, Valve Int, ValveTimestamp DateTime, GilsonSlot Int, GilsonRackName Text,
  GilsonTube Int, GilsonTimestamp DateTime, LiquidConfiguration Text, BufferName Text,
  CompoundName1 Text, Conc1 Decimal, ConcUnit1 Text, CompoundName2 Text, Conc2 Decimal, ConcUnit2 Text,
  CompoundName3 Text, Conc3 Decimal, ConcUnit3 Text, CompoundName4 Text, Conc4 Decimal, ConcUnit4 Text,
  CompoundName5 Text, Conc5 Decimal, ConcUnit5 Text,
  SpareText1 Text, SpareNumber1 Int, SpareText2 Text, SpareNumber2 Int, SpareText3 Text, SpareNumber3 Int);

CREATE TABLE ROICompounds (ID INTEGER PRIMARY KEY AUTOINCREMENT, RecordingID Int, PlateGUID Text, PlateID Text,
  RoiIndex Int, WellID Int, WellRecordingID Int, Valve Int, ValveTimestamp DateTime, GilsonSlot Int, GilsonRackName Text,
  GilsonTube Int, GilsonTimestamp DateTime, LiquidConfiguration Text, BufferName Text,
  CompoundName1 Text, Conc1 Decimal, ConcUnit1 Text, CompoundName2 Text, Conc2 Decimal, ConcUnit2 Text,
  CompoundName3 Text, Conc3 Decimal, ConcUnit3 Text, CompoundName4 Text, Conc4 Decimal, ConcUnit4 Text,
  CompoundName5 Text, Conc5 Decimal, ConcUnit5 Text,
  SpareText1 Text, SpareNumber1 Int, SpareText2 Text, SpareNumber2 Int, SpareText3 Text, SpareNumber3 Int);

CREATE TABLE CorrectionROIs (ID INTEGER PRIMARY KEY AUTOINCREMENT, RecordingID Int, PlateGUID Text, PlateID Text,
  WellID Int, WellRecordingID Int, BaselineCursorLeft Int, BaselineCursorRight Int, BaselineAverage Int,
  BaselineCorrectionOn Bit, DriftCorrectionCursorLeft Int, DriftCorrectionCursorRight Int, DriftCorrectionAverageLeft Int,
  DriftCorrectionAverageRight Int, DriftCorrectionSlope Int, DriftCorrectionYValue Int, DriftCorrectionOn Bit,
  SpareText1 Text, SpareNumber1 Int, SpareText2 Text, SpareNumber2 Int, SpareText3 Text, SpareNumber3 Int);

CREATE TABLE AnalysisROIs (ID INTEGER PRIMARY KEY AUTOINCREMENT, RecordingID Int, PlateGUID Text, PlateID Text,
  WellID Int, WellRecordingID Int, RoiIndex Int, AnalysisCursorLeft Int, AnalysisCursorRight Int, Minimum Int,
  PosMinimum Int, Maximum Int, PosMaximum Int, Area Single, Average Int, Valve Int, GilsonSlot Int, GilsonTube Int,
  ClampCurrent Int, ClampVoltage Int, Enabled Bit,
  SpareText1 Text, SpareNumber1 Int, SpareText2 Text, SpareNumber2 Int, SpareText3 Text, SpareNumber3 Int);

INSERT INTO VersionHistory (DatabaseVersion, VersionDate, VersionInfo, ProgramVersionRoboInject, ProgramVersionRoboocyte2,
  SpareText1, SpareNumber1, SpareText2, SpareNumber2, SpareText3, SpareNumber3)
  VALUES (1, '2010-09-29 15:11:00', 'Version 1', '', '', '', -1, '', -1, '', -1);

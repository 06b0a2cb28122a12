-- PDC Gateway database: tables and views, one batch per GO line.
-- Run by TelsaTor's ServerSettings "Create New DB" (PopulateDatabase) against the new database.
-- The product's code uses the same tables whatever the engine type, so baseTables1..3.sql are one script.
CREATE TABLE [dbo].[PROJ] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PNAM] nvarchar(255) NULL,
    [CLNT] nvarchar(10) NULL
)
GO
CREATE TABLE [dbo].[DTFL] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PRID] int NULL,
    [DNAM] nvarchar(255) NULL,
    [CLNT] nvarchar(10) NULL,
    [SEQ] int NULL
)
GO
CREATE TABLE [dbo].[CPNT] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWID] int NULL,
    [IO] char(1) NULL,
    [DSCR] nvarchar(max) NULL,
    [CLOC] nvarchar(max) NULL,
    [CNAM] nvarchar(255) NULL,
    [CTYP] int NULL,
    [LTYP] int NULL,
    [ABNM] nvarchar(255) NULL,
    [FEXT] nvarchar(max) NULL,
    [FONL] nvarchar(255) NULL,
    [DOCS] nvarchar(255) NULL,
    [DELI] nvarchar(10) NULL,
    [DPRE] nvarchar(50) NULL,
    [BAG1] nvarchar(255) NULL,
    [BAG2] nvarchar(255) NULL,
    [BAG3] nvarchar(255) NULL,
    [BAG4] nvarchar(255) NULL,
    [CLNT] nvarchar(10) NULL
)
GO
CREATE TABLE [dbo].[STRU] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [STID] int NULL,
    [NNAM] nvarchar(255) NULL,
    [NNUM] int NULL,
    [SEQ] int NULL,
    [PNOD] int NULL,
    [CLEN] nvarchar(10) NULL,
    [IKEY] char(1) NULL,
    [CLNT] nvarchar(10) NULL
)
GO
CREATE TABLE [dbo].[TRNS] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TNAM] nvarchar(255) NULL,
    [CNIN] int NULL,
    [CNOT] int NULL,
    [CLNT] nvarchar(10) NULL
)
GO
CREATE TABLE [dbo].[GMAP] (
    [TRID] int NULL,
    [SEGS] nvarchar(255) NULL,
    [FLDS] nvarchar(255) NULL,
    [SEGD] nvarchar(255) NULL,
    [FLDD] nvarchar(255) NULL,
    [DFVD] nvarchar(255) NULL,
    [PROC] char(10) NULL,
    [GDST] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[CCSI] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [STYP] nvarchar(50) NULL,
    [LANG] nvarchar(50) NULL,
    [SNAM] nvarchar(255) NULL,
    [SCPT] nvarchar(max) NULL,
    [LSCH] datetime NULL,
    [ORDA] datetime NULL,
    [PDAT] bit NOT NULL DEFAULT (0),
    [CLNT] nvarchar(10) NULL
)
GO
CREATE TABLE [dbo].[PRCS] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWID] int NULL,
    [PCID] int NULL DEFAULT (0),
    [SEQ] int NULL,
    [DSCR] nvarchar(255) NULL,
    [PTYP] int NULL,
    [TRID] int NULL DEFAULT (0),
    [SCID] int NULL DEFAULT (0),
    [IBID] int NULL,
    [OBID] int NULL,
    [ENBL] char(1) NULL DEFAULT ('T'),
    [RSLT] nvarchar(255) NULL,
    [CLNT] nvarchar(10) NULL
)
GO
CREATE TABLE [dbo].[PRCSERRHNDLR] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PRID] int NULL,
    [GWID] int NULL,
    [CLNT] nvarchar(10) NULL,
    [ECONDITION] nvarchar(50) NULL,
    [EVALUE] nvarchar(255) NULL,
    [ACTION] nvarchar(50) NULL,
    [EMAILDISTID] nvarchar(1000) NULL,
    [EMAILSUBJECT] nvarchar(255) NULL,
    [EMAILBODY] nvarchar(max) NULL
)
GO
CREATE TABLE [dbo].[RECORDERRHNDLR] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PRID] int NULL,
    [GWID] int NULL,
    [CLNT] nvarchar(10) NULL,
    [ECONDITION] nvarchar(50) NULL,
    [EVALUE] nvarchar(255) NULL,
    [ACTION] nvarchar(50) NULL,
    [EMAILDISTID] nvarchar(1000) NULL,
    [EMAILSUBJECT] nvarchar(255) NULL,
    [EMAILBODY] nvarchar(max) NULL
)
GO
CREATE TABLE [dbo].[TIMR] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PRID] int NULL,
    [TIVL] int NULL,
    [TVAL] int NULL,
    [DTTM] datetime NULL,
    [DSCR] nvarchar(255) NULL,
    [ENBL] int NULL,
    [THRD] int NULL,
    [MESTYP] nvarchar(50) NULL,
    [TYPE] int NULL DEFAULT (1),
    [CLNT] nvarchar(10) NULL
)
GO
CREATE TABLE [dbo].[THRD] (
    [THRD] int NOT NULL PRIMARY KEY,
    [DSCR] nvarchar(255) NULL,
    [ACTV] int NULL,
    [RUNG] int NULL,
    [PRID] int NULL,
    [PID] int NULL,
    [PSID] int NULL,
    [TIME] datetime NULL
)
GO
CREATE TABLE [dbo].[PEND] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PRID] int NULL,
    [DSCR] nvarchar(255) NULL,
    [THRD] int NULL DEFAULT (0),
    [ADTM] datetime NULL,
    [TYPE] int NULL DEFAULT (1),
    [RUNG] int NULL DEFAULT (0),
    [PID] int NULL,
    [PSID] int NULL
)
GO
CREATE TABLE [dbo].[PSID] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PRID] int NULL,
    [PTME] datetime NULL,
    [RSLT] nvarchar(max) NULL
)
GO
CREATE TABLE [dbo].[GAUGES] (
    [ID] int NOT NULL PRIMARY KEY,
    [ScaleLinesMajorStepValue] smallint NOT NULL,
    [MinValue] smallint NOT NULL,
    [MaxValue] smallint NOT NULL,
    [GreenRangeMin] smallint NOT NULL,
    [GreenRangeMax] smallint NOT NULL
)
GO
CREATE TABLE [dbo].[PDC_GLOB] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FNAM] nvarchar(255) NULL,
    [FVAL] nvarchar(max) NULL,
    [CLNT] nvarchar(10) NULL,
    [ENCRYPT] bit NULL DEFAULT (0)
)
GO
CREATE TABLE [dbo].[SAPD] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SAPD] nvarchar(50) NULL,
    [SAPU] nvarchar(50) NULL,
    [SAPP] nvarchar(255) NULL,
    [HOST] nvarchar(255) NULL,
    [SYSN] nvarchar(10) NULL,
    [CLNT] nvarchar(10) NULL,
    [LANG] nvarchar(10) NULL
)
GO
CREATE TABLE [dbo].[GRIDVIEWSETUP] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TableName] nvarchar(128) NULL,
    [GridName] nvarchar(128) NULL,
    [FieldName] nvarchar(128) NULL,
    [ColumnName] nvarchar(128) NULL,
    [FieldType] nvarchar(20) NULL,
    [Seq] int NULL,
    [Width] int NULL DEFAULT (50),
    [ReadOnly] int NULL DEFAULT (0),
    [KeyField] int NULL DEFAULT (0),
    [Visible] int NULL DEFAULT (1)
)
GO
CREATE TABLE [dbo].[ARCHIVE_RULES] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ARCHIVE_NAME] nvarchar(255) NULL,
    [ARCHIVE_DESCRIPTION] nvarchar(1000) NULL,
    [TABLE_NAME] nvarchar(128) NULL,
    [NUMBER_OF_DAYS] int NULL,
    [DATE_FIELD_NAME] nvarchar(128) NULL,
    [ARCHIVE_TABLE_NAME] nvarchar(128) NULL,
    [ENABLED] bit NOT NULL DEFAULT (0),
    [ENABLE_ARCHIVE_FIRST] bit NOT NULL DEFAULT (0),
    [SELECT_QUERY] nvarchar(max) NULL,
    [ARCHIVE_QUERY] nvarchar(max) NULL,
    [DELETE_QUERY] nvarchar(max) NULL
)
GO
CREATE TABLE [dbo].[MASTER_SDATA] (
    [MESSAGE_TYPE] nvarchar(50) NULL,
    [TYPE] nvarchar(10) NULL
)
GO
CREATE TABLE [dbo].[IDOC_OUT_LOG] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [STATUS] nvarchar(50) NULL,
    [MESTYPE] nvarchar(50) NULL,
    [DOCNUM] nvarchar(20) NULL,
    [CREDAT] nvarchar(8) NULL,
    [CRETIM] nvarchar(6) NULL,
    [RECORDCOUNT] int NULL,
    [FILEPATH] varchar(max) NULL DEFAULT (' ')
)
GO
CREATE TABLE [dbo].[PAYPERIODS] (
    [STARTDATE] datetime NULL,
    [ENDDATE] datetime NULL
)
GO
CREATE TABLE [dbo].[CLOCKS] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DEVICENAME] nvarchar(50) NULL,
    [IP] nvarchar(50) NULL,
    [TYPE] nvarchar(20) NULL,
    [ENBL] int NULL,
    [COLLECTTYPE] nvarchar(20) NULL,
    [DEVICEGROUP] nvarchar(50) NULL,
    [CLOCKINITID] nvarchar(50) NULL,
    [DESCRIPTION] nvarchar(255) NULL,
    [FOLDER] nvarchar(255) NULL,
    [GLOBALMESSAGE1] nvarchar(255) NULL,
    [GLOBALMESSAGETIME1] nvarchar(50) NULL,
    [GLOBALMESSAGE2] nvarchar(255) NULL,
    [GLOBALMESSAGETIME2] nvarchar(50) NULL,
    [AUTOGENEMPLOYEEXML] int NULL DEFAULT (0),
    [AUTOGENBIOMETRICXML] int NULL DEFAULT (0),
    [STATUS] nvarchar(max) NULL,
    [STATUSDTM] datetime NULL,
    [LASTCOLLECTDTM] datetime NULL,
    [LASTCOLLECTEDID] nvarchar(50) NULL,
    [LASTUPDATE] datetime NULL,
    [RSLT] nvarchar(max) NULL,
    [PUNCH_COMPARE_FLAG] bit NULL DEFAULT (0),
    [RECOLLECT] bit NULL DEFAULT (0)
)
GO
CREATE TABLE [dbo].[CLOCK_GROUPINGS] (
    [DEVICEGROUP] nvarchar(50) NOT NULL PRIMARY KEY,
    [SUBSYSTEM_GROUPING] nvarchar(50) NULL,
    [COLLECTIONIP] nvarchar(50) NULL,
    [COLLECTIONPORT] nvarchar(10) NULL,
    [EMAILERRORDISTLIST] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[CLOCKINIT] (
    [ClockInitID] nvarchar(50) NULL,
    [SEQ] int NULL,
    [DESCRIPTION] nvarchar(255) NULL,
    [InitXML] nvarchar(max) NULL,
    [IncludeInInitialize] bit NULL DEFAULT ('true'),
    [IncludeInUpdate] bit NULL DEFAULT ('true')
)
GO
CREATE TABLE [dbo].[CLOCKPUNCH] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWSTAT] nvarchar(255) NULL,
    [COLLECTDTM] datetime NULL,
    [DEVICEID] nvarchar(50) NULL,
    [PACKETID] nvarchar(50) NULL,
    [RECORDID] nvarchar(50) NULL,
    [LOCL] nvarchar(50) NULL,
    [TRXI] nvarchar(50) NULL,
    [RTYP] nvarchar(50) NULL,
    [RKEY] nvarchar(50) NULL,
    [DSTF] nvarchar(50) NULL,
    [PTYP] nvarchar(50) NULL,
    [EMID] nvarchar(50) NULL,
    [FKEY] nvarchar(50) NULL,
    [SUID] nvarchar(50) NULL,
    [GATE] nvarchar(50) NULL,
    [TOLA] nvarchar(50) NULL,
    [RAWPUNCH400] nvarchar(255) NULL,
    [REFERENCE400] nvarchar(255) NULL,
    [RECORDKEY400] nvarchar(255) NULL
)
GO
CREATE TABLE [dbo].[CLOCKCOMLOG] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] smallint NULL,
    [Message] nvarchar(200) NULL,
    [Clnt] nvarchar(10) NULL,
    [TimeStamp] datetime NULL,
    [Session] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[PPDNLOG] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] smallint NULL,
    [Message] nvarchar(200) NULL,
    [Clnt] nvarchar(10) NULL,
    [TimeStamp] datetime NULL,
    [Session] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[PPUPLOG] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] smallint NULL,
    [Message] nvarchar(200) NULL,
    [Clnt] nvarchar(10) NULL,
    [TimeStamp] datetime NULL,
    [Session] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[BIOFINGERSCAN] (
    [TIMEID_NO] nvarchar(50) NULL,
    [PRIORITYNUM] int NULL,
    [FINGERNUM] nvarchar(10) NULL,
    [BIOENROLLMENTDTM] datetime NULL,
    [THRESHOLDNUM] int NULL,
    [TEMPLATETXT] nvarchar(max) NULL,
    [DATASOURCEID] varchar(20) NULL,
    [UPDATEDTM] datetime NULL,
    [BIOFINGRSCNTYPID] int NULL
)
GO
CREATE TABLE [dbo].[CLOCKSIMCONFIG] (
    [CollectionURL] nvarchar(255) NULL,
    [DeviceStatus] nvarchar(50) NULL,
    [DeviceID] nvarchar(50) NULL,
    [LastIdCollected] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[CLOCKSIMPUNCH] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWSTAT] nvarchar(255) NULL,
    [LOCL] nvarchar(50) NULL,
    [TRXI] nvarchar(50) NULL,
    [RTYP] nvarchar(50) NULL,
    [RKEY] nvarchar(50) NULL,
    [DSTF] nvarchar(50) NULL,
    [PTYP] nvarchar(50) NULL,
    [EMID] nvarchar(50) NULL,
    [TOLA] nvarchar(50) NULL,
    [FKEY] nvarchar(50) NULL,
    [SUID] nvarchar(50) NULL,
    [GATE] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[HRCC1DNPERSO] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWSTAT] nvarchar(255) NULL,
    [PERNO] nvarchar(50) NULL,
    [EDIT_NAME] nvarchar(255) NULL,
    [TIMEID_NO] nvarchar(50) NULL,
    [CUSTOMER_FIELD_2] nvarchar(255) NULL,
    [CLOCKINITLIST] nvarchar(1000) NULL,
    [ISMANAGER] nvarchar(10) NULL,
    [MESFCT] nvarchar(10) NULL DEFAULT (''),
    [MESCOD] nvarchar(10) NULL DEFAULT ('')
)
GO
CREATE TABLE [dbo].[HRCC1UPTEVEN] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWSTAT] nvarchar(255) NULL,
    [LOGDATE] nvarchar(8) NULL,
    [LOGTIME] nvarchar(6) NULL,
    [TIMEID_NO] nvarchar(50) NULL
)
GO
CREATE NONCLUSTERED INDEX [ioGwstat] ON [dbo].[HRCC1UPTEVEN] ([GWSTAT] ASC)
GO
CREATE NONCLUSTERED INDEX [ioLookup] ON [dbo].[HRCC1UPTEVEN] ([LOGDATE] ASC, [LOGTIME] ASC, [TIMEID_NO] ASC)
GO
CREATE TABLE [dbo].[TIMEPAIRS] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWSTAT] nvarchar(255) NULL,
    [EMPLOYEENUMBER] nvarchar(50) NULL,
    [WORKDATESTART] datetime NULL,
    [STARTTIME] time NULL,
    [WORKDATEEND] datetime NULL,
    [ENDTIME] time NULL,
    [INCLOCK] nvarchar(50) NULL,
    [OUTCLOCK] nvarchar(50) NULL,
    [INPUNCHID] int NULL,
    [OUTPUNCHID] int NULL,
    [PUNCHTYPE] nvarchar(10) NULL,
    [LEVEL1] nvarchar(50) NULL,
    [LEVEL2] nvarchar(50) NULL,
    [LEVEL3] nvarchar(50) NULL,
    [LEVEL4] nvarchar(50) NULL,
    [LEVEL5] nvarchar(50) NULL,
    [LEVEL6] nvarchar(50) NULL,
    [TOTALHOURS] float NULL,
    [REGULARHOURS] float NULL,
    [OT_HOURS] float NULL,
    [SUP_APPROVAL] bit NULL DEFAULT (0),
    [MGR_APPROVAL] bit NULL DEFAULT (0)
)
GO
CREATE TABLE [dbo].[CATSQUEUE] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWSTAT] nvarchar(255) NULL,
    [EMPLOYEENUMBER] nvarchar(50) NULL,
    [WORKDATE] datetime NULL,
    [CATSHOURS] float NULL,
    [STARTTIME] time NULL,
    [ENDTIME] time NULL,
    [MESSAGE] nvarchar(max) NULL,
    [EXTDOCUMENTNO] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[ACUITYPUNCH] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWSTAT] nvarchar(255) NULL,
    [PSID] int NULL,
    [Id] int NULL,
    [UserId] int NULL,
    [UserBadge] nvarchar(50) NULL,
    [PunchDateTime] datetime NULL,
    [PunchDateTimeUtc] datetime NULL,
    [PunchType] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[PEOPLESOFTPUNCH] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWSTAT] nvarchar(255) NULL,
    [BADGEID] nvarchar(50) NULL,
    [DEVICEID] nvarchar(50) NULL,
    [TYPE] nvarchar(20) NULL,
    [JOBCODE] nvarchar(50) NULL,
    [PUNCHTIME] datetime NULL,
    [MESSAGE] nvarchar(max) NULL,
    [STATUSCODE] nvarchar(50) NULL,
    [TRANSACTIONID] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[WORKFORCEREADYPUNCH] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWSTAT] nvarchar(255) NULL,
    [BadgeId] nvarchar(50) NULL,
    [EIN] nvarchar(50) NULL,
    [LocalTime] datetime NULL,
    [MESSAGE] nvarchar(max) NULL
)
GO
CREATE TABLE [dbo].[PPCC2PRETTICKET] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWSTAT] nvarchar(255) NULL,
    [MESSAGE] nvarchar(max) NULL,
    [EX_CREATED_DATE] nvarchar(8) NULL,
    [EX_CREATED_TIME] nvarchar(6) NULL,
    [ORDERID] nvarchar(20) NULL,
    [OPERATION] nvarchar(10) NULL,
    [CONF_NO] nvarchar(20) NULL,
    [WFAREPACTYSPANID] nvarchar(50) NULL,
    [YIELD] nvarchar(20) NULL,
    [SCRAP] nvarchar(20) NULL,
    [PERS_NO] nvarchar(20) NULL,
    [CONF_ACTIVITY1] nvarchar(20) NULL,
    [CONF_ACTIVITY2] nvarchar(20) NULL,
    [CONF_ACTIVITY3] nvarchar(20) NULL,
    [CONF_ACTIVITY4] nvarchar(20) NULL,
    [CONF_ACTIVITY5] nvarchar(20) NULL,
    [CONF_ACTIVITY6] nvarchar(20) NULL,
    [PLANT] nvarchar(10) NULL,
    [WORK_CNTR] nvarchar(20) NULL
)
GO
CREATE TABLE [dbo].[PM_CONFIRMATIONS] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWSTAT] nvarchar(255) NULL,
    [MESSAGE] nvarchar(max) NULL,
    [ORDER] nvarchar(20) NULL,
    [ACTIVITY] nvarchar(10) NULL,
    [CONF_NO] nvarchar(20) NULL,
    [PERS_NO] nvarchar(20) NULL,
    [PLANT] nvarchar(10) NULL,
    [WORK_CNTR] nvarchar(20) NULL
)
GO
CREATE TABLE [dbo].[PPCC2RECORDER] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWSTAT] nvarchar(255) NULL,
    [MESSAGE] nvarchar(max) NULL,
    [PLANT] nvarchar(10) NULL,
    [WORK_CNTR] nvarchar(20) NULL
)
GO
CREATE TABLE [dbo].[OPERA3] (
    [GWID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GWSTAT] nvarchar(255) NULL,
    [MESSAGE] nvarchar(max) NULL,
    [WERKS] nvarchar(10) NULL,
    [ARBPL] nvarchar(20) NULL
)
GO
CREATE VIEW [dbo].[ioPSID] AS SELECT [ID], [PRID], [PTME], [RSLT] FROM [dbo].[PSID]
GO
CREATE VIEW [dbo].[TIDView] AS SELECT [ID], [DOCNUM], [MESTYPE], [STATUS], [CREDAT], [CRETIM] FROM [dbo].[IDOC_OUT_LOG]
GO
CREATE VIEW [dbo].[MonitorView1] AS SELECT COUNT(*) AS [Pending] FROM [dbo].[PEND]
GO
CREATE VIEW [dbo].[MonitorView2] AS SELECT COUNT(*) AS [Running] FROM [dbo].[PEND] WHERE [RUNG] = 1
GO
CREATE VIEW [dbo].[MonitorView3] AS SELECT COUNT(*) AS [Clocks] FROM [dbo].[CLOCKS] WHERE [ENBL] = 1
GO
CREATE VIEW [dbo].[MonitorView4] AS SELECT COUNT(*) AS [NewPunches] FROM [dbo].[CLOCKPUNCH] WHERE [GWSTAT] = 'INIT'
GO
CREATE VIEW [dbo].[MonitorView5] AS SELECT COUNT(*) AS [PunchErrors] FROM [dbo].[CLOCKPUNCH] WHERE [GWSTAT] = 'ERROR'
GO
CREATE VIEW [dbo].[MonitorView6] AS SELECT COUNT(*) AS [NewEmployees] FROM [dbo].[HRCC1DNPERSO] WHERE [GWSTAT] = 'INIT'
GO
CREATE VIEW [dbo].[MonitorView7] AS SELECT COUNT(*) AS [PPUpErrors] FROM [dbo].[PPCC2PRETTICKET] WHERE [GWSTAT] = 'ERROR'
GO
CREATE VIEW [dbo].[MonitorView8] AS SELECT COUNT(*) AS [PMUpErrors] FROM [dbo].[PM_CONFIRMATIONS] WHERE [GWSTAT] = 'ERROR'
GO
CREATE VIEW [dbo].[MonitorView9] AS SELECT COUNT(*) AS [PPDownErrors] FROM [dbo].[PPCC2RECORDER] WHERE [GWSTAT] = 'ERROR'
GO
CREATE VIEW [dbo].[MonitorView10] AS SELECT COUNT(*) AS [PMDownErrors] FROM [dbo].[OPERA3] WHERE [GWSTAT] = 'ERROR'
GO
CREATE VIEW [dbo].[MonitorView11] AS SELECT COUNT(*) AS [WFRPunches] FROM [dbo].[WORKFORCEREADYPUNCH] WHERE [GWSTAT] = 'INIT'
GO
CREATE VIEW [dbo].[MonitorView12] AS SELECT COUNT(*) AS [PSPunches] FROM [dbo].[PEOPLESOFTPUNCH] WHERE [GWSTAT] = 'INIT'

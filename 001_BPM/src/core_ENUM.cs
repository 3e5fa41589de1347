/*
 * Declares the BPM namespace's shared enumerations, five small interfaces and two list-event
 * delegate types; none of it holds logic or state. Most enums take implicit values from
 * declaration order, so inserting or reordering members changes the numbers of the later ones. A
 * few enums are laid out as bit values, and their composite members are sums of single bits:
 * AttachPermisionType, BPMPermision and HotPointType. None of them carries the Flags attribute, so
 * a combined value with no named member formats as a bare number. BPMExceptionType instead gives
 * every member an explicit code.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
namespace BPM
{
	#region Enum
	/// <summary>
	/// Implicit values run 0 to 3, so a default ACERoleType is UserSID.
	/// </summary>
	public enum ACERoleType
	{
		UserSID, 
		GroupSID, 
		OUSID, 
		CustomCode
	}

	/// <summary>
	/// All is 0 and is therefore the default value.
	/// </summary>
	public enum AttachFileTypeControl
	{
		All, 
		Include, 
		Exclude
	}
	/// <summary>
	/// Read 1, Add 2, Modify 4 and Delete 8 are separate bits. FullControl is 1+2+4+8 = 15, so a
	/// mask test against FullControl holds only when all four bits are set. A mix such as Read|Add
	/// = 3 has no name and prints as "3".
	/// </summary>
	public enum AttachPermisionType
	{
		Add = 2, 
		Delete = 8, 
		FullControl = 15, 
		Modify = 4, 
		None = 0, 
		Read = 1
	}

	/// <summary>
	/// Prompt is 0 and is the default; DenySubmit is 1.
	/// </summary>
	public enum AttachPromptType
	{
		Prompt, 
		DenySubmit
	}
	/// <summary>
	/// Report 0, Query 1, Log 2, by declaration order.
	/// </summary>
	public enum BPMCommandType
	{
		Report,
		Query,
		Log
	}
	/// <summary>
	/// The values are standard Windows code page numbers, so casting a member to int gives a number
	/// that Encoding.GetEncoding(int) accepts. Unicode is 1200, the UTF-16 little-endian page. It
	/// is distinct from UTF8, which is 65001.
	/// </summary>
	public enum BPMEncodeType
	{
		BIG5 = 950,
		GB2312 = 936,
		JIS = 932,
		Unicode = 1200,
		UTF8 = 65001
	}
	/// <summary>
	/// Every member has an explicit code, and members are listed alphabetically rather than by
	/// number. Adding a member therefore shifts no other value, but its code has to be picked by
	/// hand. Most codes lie between 4097 and 4506. Five small ones run from 1 to 5, and two very
	/// large ones sit at 1610612736 and 1610612737.
	/// </summary>
	public enum BPMExceptionType
	{
		AccessFieldRecordIndexUnknow = 4243,
		AccessFieldTableNotInForm = 4242,
		AccessFieldTableRowNotExist = 4495,
		AccountNotAllowEmpty = 4168,
		ActivityMissDefaultLink = 4345,
		ADOUProviderGetRootOUFailed = 4380,
		ADOUProviderIncorrectRootOUPath = 4318,
		ADOUProviderIncorrectUserPrincipalName = 4317,
		ADOUProviderIncorrentUserProperty = 4397,
		ADOUProviderInitFailed = 4324,
		ADOUProviderMainSectionTypeErr = 4314,
		ADOUProviderMissADOUProviderSection = 4313,
		ADOUProviderNoConnection = 4315,
		ADOUProviderPathNotInclude = 4323,
		ADOUProviderResolveDomainNameFail = 4316,
		AspxLoadAssemblyFialed = 4453,
		AssignOwnerErrInvalidStepState = 4378,
		AssignOwnerErrInvalidTaskState = 4377,
		AssignOwnerErrPermDenied = 4376,
		AuthUserDisabled = 4489,
		BadCommandLine = 4104,
		BPMOULoadFromDBFailed = 4101,
		BPMStoreFolderNotExist = 4197,
		BPMStoreNotSupportedOperation = 4199,
		BPMStoreObjectAlreadyExist = 4200,
		BPMStoreObjectNotExist = 4198,
		BPMStoreZoneNotExist = 4196,
		CalendarLoadFromFileFailed = 4399,
		CallUserFuncFiled = 4236,
		CallUserFuncFiledFuncNotExist = 4237,
		ClickToProcessInvalidSysAction = 4486,
		ClickToProcessItemNotExist = 4485,
		ClickToProcessRecipientChanged = 4483,
		ClickToProcessRecipientNotExist = 4484,
		CompileACLFailed = 4371,
		CompileACLHasErrs = 4370,
		CompileAspxFailed = 4452,
		CompileAspxHasErrs = 4451,
		CompileDefaultSettingFailed = 4327,
		CompileErrs = 4325,
		CompileFormApplicationFailed = 4467,
		CompileFormApplicationHasErrs = 4466,
		CompileProcessFileFailed = 4203,
		CompileProcessFileHasErrs = 4202,
		CompileUserSettingFailedWillUseDefault = 4326,
		ConditionNodeMultiFalseLink = 4443,
		ConditionNodeMultiTrueLink = 4442,
		ConfigurationMissApplicationSection = 4310,
		ConfigurationSectionTypeErr = 4311,
		ConnectDBFailed = 4098,
		ConnectDBFailedLog = 4097,
		ConnectionInfo_Diapose_CloseDataProviderError = 4302,
		ConnectionInfo_Diapose_CloseSocketError = 4301,
		ConnectionInfo_Diapose_RollbackTransactionError = 4300,
		ConnectionStringEmpty = 4415,
		ConnectServerFailed = 4111,
		ConnectServerFailedTimeout = 4506,
		ConsignItemNotExist = 4454,
		CopyOUObjectsTryCopyObjectsToOrgOU = 4180,
		CopyOUTryCopyOUToChildOU = 4179,
		CopyOUTryCopyOUToOrgParentOU = 4177,
		CopyOUTryMCopyOUToItself = 4178,
		CreateFolderFailed = 4289,
		CreateFormRecordTableNotInForm = 4240,
		CreateFormRecordTableNotRepeatable = 4239,
		DataMapSourceIncludeMultiRepeatableTable = 4247,
		DataSourceCreateConnectionError = 4444,
		DataSourceDeleteRecordError = 4438,
		DataSourceExecProcedureError = 4494,
		DataSourceExecuteNonQueryError = 4436,
		DataSourceExecuteReaderError = 4459,
		DataSourceGetTablesError = 4432,
		DataSourceGetViewsError = 4433,
		DataSourceInsertRecordError = 4439,
		DataSourceLoadDataError = 4435,
		DataSourceLoadSchemaError = 4434,
		DataSourceProviderCreateInstanceFailed = 4429,
		DataSourceProviderNotExist = 4431,
		DataSourceProviderNotFormStore = 4445,
		DataSourceProviderNotReport = 4479,
		DataSourceProviderNotSupportExecuteProdecure = 4493,
		DataSourceProviderNotSupportExecuteReader = 4458,
		DataSourceProviderNotWriteBasic = 4437,
		DataSourceProviderTypeMissIDataSourceProvider = 4428,
		DataSourceProviderTypeNotFind1 = 4427,
		DataSourceUpdateRecordError = 4440,
		DBAdapterDeleteRecordFailed = 4251,
		DBAdapterExecuteQueryFailed = 4252,
		DBAdapterGetRecordCountFailed = 4248,
		DBAdapterInsertRecordFailed = 4250,
		DBAdapterUpdateRecordFailed = 4249,
		DBADDeleteMissFilter = 4256,
		DBADInsertMissField = 4255,
		DBADUpdateMissField = 4254,
		DBADUpdateMissFilter = 4253,
		DBCheckStringOverflow = 4487,
		DBClearMemberFailed = 4134,
		DBClearRoleFailed = 4139,
		DBDeleteDataErr = 4482,
		DBDeleteFGOUFailed = 4148,
		DBDeleteFGYWFailed = 4151,
		DBDeleteMemberFailed = 4133,
		DBDeleteOUFailed = 4122,
		DBDeleteRoleFailed = 4137,
		DBDeleteRoleMemberLinkFailed = 4145,
		DBDeleteSupervisorFailed = 4142,
		DBDeleteTaskFailed = 4152,
		DBDeleteUserFailed = 4128,
		DBInsertConsignFailed = 4455,
		DBInsertDataErr = 4481,
		DBInsertFGOUFailed = 4147,
		DBInsertFGYWFailed = 4150,
		DBInsertMemberFailed = 4131,
		DBInsertOUFailed = 4119,
		DBInsertProcStepFailed = 4206,
		DBInsertRoleFailed = 4136,
		DBInsertRoleMemberLinkFailed = 4144,
		DBInsertRoutingItemFailed = 4209,
		DBInsertShareMemberFailed = 4210,
		DBInsertSnapshotFailed = 4212,
		DBInsertSupervisorFailed = 4141,
		DBInsertTaskFailed = 4204,
		DBInsertTaskStepLinkFailed = 4208,
		DBInsertUserFailed = 4125,
		DBLoadDataErr = 4224,
		DBLoadRelationshipFailed = 4446,
		DBMoveMemberFailed = 4182,
		DBMoveRoleFailed = 4181,
		DBReadFGOUFailed = 4146,
		DBReadFGYWFailed = 4149,
		DBReadMemberFailed = 4130,
		DBReadOUFailed = 4118,
		DBReadRoleFailed = 4135,
		DBReadRoleMemberLinkFailed = 4143,
		DBReadSupervisorFailed = 4140,
		DBReadUserCommonInfoFailed = 4124,
		DBReadUserFailed = 4123,
		DBRenameOUFailed = 4121,
		DBRenameUserFailed = 4127,
		DBSaveFormDataToDBFailed = 4211,
		DBSettingSaveFailed = 4381,
		DBUpdateCommonUserInfoFailed = 4129,
		DBUpdateConsignOwnerStepIDFailed = 4456,
		DBUpdateMemberFailed = 4132,
		DBUpdateMemberOrderIndexFailed = 4478,
		DBUpdateOUFailed = 4120,
		DBUpdateProcStepFailed = 4207,
		DBUpdateRoleFailed = 4138,
		DBUpdateTaskFailed = 4205,
		DBUpdateUserFailed = 4126,
		DecisionStepNotExist = 4395,
		DeleteAttachFail = 4299,
		DeleteFolderFailed = 4292,
		DesignerAssistIncorrectResponseFormat = 4499,
		DesignerAssistOpenErr = 4498,
		DicDuplicateKey = 4308,
		DicDuplicateKeyNode = 4309,
		DotNotPulgInMethodNotExist = 4238,
		DraftNotExist = 4421,
		EmptyCode = 4405,
		EmptyProcedureName = 4492,
		EmptyTableName = 4117,
		/// <summary>
		/// EventLogReset and the following ExitApp are consecutive numbers far outside the 4xxx
		/// block used by the other codes.
		/// </summary>
		EventLogReset = 1610612736,
		ExitApp = 1610612737,
		ExitTransactionError = 4491,
		ExtServerIsNotBPMServer = 4278,
		ExtServerIsNotDataSourceServer = 4430,
		ExtServerIsNotFileStoreServer = 4261,
		ExtServerLoadFromFileFailed = 4258,
		ExtServerNotExist = 4259,
		FileTriggeredDeleteFileFailed = 4267,
		FileTriggeredDeleteFileFailedInBox = 4268,
		FileTriggerInstallFailed = 4263,
		FileTriggerInstallFailedInBox = 4264,
		FileTriggerProcessFailed = 4265,
		FileTriggerProcessFailedInBox = 4266,
		FlowDataSetLoadFromXMLFailed = 4329,
		FolderOrFileNameAlreadyExist = 4288,
		FormApplicationLoadAssemblyFialed = 4468,
		FormApplicationLoadFromFileFailed = 4464,
		FormApplicationMultiPKTable = 4477,
		FormApplicationNoPKTable = 4476,
		FormApplicationNotExist = 4463,
		FormApplicationPKColumnNotExist = 4473,
		FormApplicationPKColumnNULL = 4474,
		FormApplicationPKTableMultiRecord = 4472,
		FormApplicationPKTableNoRecord = 4471,
		FormApplicationPKTableNotExist = 4470,
		FormApplicationPKValueNULL = 4475,
		FormStateNotExistAndNoDefaultState = 4469,
		FormTableCheckMissForeignKey = 4426,
		FormTableCheckMissPrimaryKey = 4425,
		FormTableCheckMissPrimaryKey1 = 4448,
		FormTableCheckMultiPrimaryKey = 4447,
		FormTableCheckOrderIndexAsPrimaryKey = 4503,
		FTPListDirErr = 4187,
		FTPUploadErr = 4188,
		GetAttachmentListFail = 4298,
		GetFileInfoErr = 4191,
		GetPeerStepErr = 4222,
		ImportForPostTableEmptyImportTable = 4271,
		ImportForPostTableOutOfImportDataSet = 4270,
		ImportForPostTryInitFieldFromMultiRepeatableTable = 4272,
		IncorrectExtServerFile = 4260,
		IncorrectFormatAccount = 4169,
		IncorrectFormatOrgName = 4166,
		IncorrectFormatOUName = 4162,
		IncorrectFormatRoleName = 4172,
		IncorrectFormatXML = 4273,
		IncorrectFormatXMLStream = 4274,
		IncorrectOUName = 4163,
		/// <summary>
		/// IncorrectParam is 5, one of the five low codes (1 to 5) declared apart from the 4xxx
		/// range.
		/// </summary>
		IncorrectParam = 5,
		IncorrectPassword = 4114,
		IncorrectSettingFile = 4275,
		IncorrectTaskIDStartStepNotExist = 4293,
		InNodeIncorrectMailFormat = 4281,
		InNodeInstallTriggerFailed = 4280,
		InNodeInterfaceNotExist = 4283,
		InvalidFormFieldName = 4241,
		InvalidObjectName = 4153,
		InvalidObjectNameNull = 4154,
		InvalidPostXml = 4225,
		InvalidPostXmlEmpty = 4226,
		InvalidPostXmlInvalidPID = 4234,
		InvalidPostXmlMissFormData = 4232,
		InvalidPostXmlMissHeader = 4227,
		InvalidPostXmlMissHeaderAction = 4229,
		InvalidPostXmlMissHeaderDraftGuid = 4422,
		InvalidPostXmlMissHeaderMethod = 4228,
		InvalidPostXmlMissHeaderPID = 4233,
		InvalidPostXmlMissHeaderProcessName = 4231,
		InvalidPostXmlMissHeaderRole = 4230,
		JoinNodeFinishVoteFail = 4223,
		JoinNodeMissPeerNode = 4220,
		JoinNodeMissPeerNodeOrIncorrectSynNode = 4221,
		LDAPMemberNotExist = 4286,
		LDAPOpenUserFailed = 4285,
		LDAPOpenUserFailedUserNotExist = 4284,
		LDAPRoleNotExist = 4287,
		LicChkConcurrentLimited = 4504,
		LicChkProcessesLimited = 4505,
		LicChkUserCountLimited = 4496,
		LicDemoExpired = 4320,
		LicIncorrect = 4319,
		LicMacError = 4321,
		ListDirectoryErr = 4186,
		LoadMailFailed = 4282,
		LoadTableDefineErr = 4184,
		LoadTableErr = 4185,
		LoginFailed = 4113,
		MemberNotExist = 4157,
		MemBufferSynErrFixed = 4099,
		MemBufferSynErrNotFixed = 4100,
		MessageQueueMgrFailed = 4385,
		MissAspxEndCap = 4245,
		MissFormRootUrlSetting = 4497,
		MissNextStepAuto = 4214,
		MissNextStepHuman = 4213,
		MissOrderIndexColumn = 4235,
		MissOutLink = 4215,
		MissPrefixOrOrgProviderNoExist = 4115,
		MoveAttachmentFail = 4297,
		MoveOUObjectsTryMoveObjectsToOrgOU = 4176,
		MoveOUTryMoveOUToChildOU = 4175,
		MoveOUTryMoveOUToItself = 4174,
		MoveOUTryMoveOUToOrgParentOU = 4173,
		NeedLogin = 4112,
		NoOdbcType = 4460,
		/// <summary>
		/// NoSqlDBType is 2, between UnKnowError 1 and TypeConvertFail 3.
		/// </summary>
		NoSqlDBType = 2,
		NotifyMessageNoDefault = 4384,
		NotifyProviderCreateInstanceFailed = 4388,
		NotifyProviderLoadFailed = 4389,
		NotifyProviderTypeMissINotifyProvider = 4387,
		NotifyProviderTypeNotFind1 = 4392,
		NotifySendFailed = 4396,
		NotifySettingCompileFailed = 4383,
		NotifySettingSaveFailed = 4382,
		ObjectNotExist = 4155,
		OracleMissSequence = 4480,
		OrgNameNotAllowEmpty = 4165,
		OrgProviderNotAllowEdit = 4304,
		OrgProviderNotAssistProcess = 4305,
		OrgProviderNotAttendProcess = 4306,
		OrgProviderNotSupportEdit = 4303,
		OrgProviderNotSupportFunction = 4116,
		OUNameNotAllowEmpty = 4161,
		OUNotExist = 4159,
		OUObjectNameAlreadyExist = 4164,
		OUProviderCreateInstanceFailed = 4390,
		OUProviderLoadFailed = 4391,
		OUProviderTypeMissIOUProvider = 4312,
		OUProviderTypeNotFind1 = 4393,
		OutNodeNoValidOutServer = 4279,
		PackageFormatError = 4103,
		ParticipantNotFind = 4244,
		PermDeniedReadForm = 4501,
		PermDeniedWrite = 4375,
		Pop3RecvMailFailed = 4277,
		PostMargeInMissPrimaryKey = 4424,
		PostMergeInDeleteRecordDeny = 4461,
		PostMergeInDeleteRecordDenyLog = 4462,
		PostNoNextStep = 4441,
		PrevProcStepNotFind = 4218,
		ProcessErrPermDenied = 4500,
		ProcessLoadAssemblyFialed = 4195,
		ProcessLoadFromFileFailed = 4192,
		ProcessMissStartNode = 4194,
		ProcessNodeNotExist = 4193,
		ProcessNotExist = 4201,
		ProcessTaskStepClosedError = 4457,
		ProcessTaskStepNullOwnerError = 4502,
		ProcStepNotExist = 4216,
		PublicErrPermDenied = 4379,
		ReadFileErr = 4190,
		RecvDataFromServerFailed = 4110,
		RenameFolderFailed = 4290,
		RenameObjectFailed = 4291,
		ReportLoadFromFileFailed = 4413,
		ReportNotExist = 4416,
		ReportSelectCommandEmptyName = 4417,
		ReportViewNotExist = 4418,
		RoleNameNotAllowEmpty = 4171,
		RoleNotExist = 4158,
		SameAccountExist = 4170,
		SameOrgExist = 4167,
		SaveFormIncorrectFK = 4423,
		SaveSettingFileFailed = 4276,
		SecurityACLSaveFailed = 4369,
		SecurityGACLSaveFailed = 4411,
		SecurityGroupAddFailed = 4359,
		SecurityGroupAddFailedExist = 4358,
		SecurityGroupDelFailed = 4361,
		SecurityGroupDelFailedSysGroup = 4360,
		SecurityGroupRenameFailed = 4368,
		SecurityGroupRenameFailedExist = 4367,
		SecurityGroupRenameFailedNotExist = 4365,
		SecurityGroupRenameFailedOrgSysGroup = 4364,
		SecurityGroupRenameFailedSysGroup = 4366,
		SecurityGroupUpdateFailed = 4363,
		SecurityGroupUpdateFailedNotExist = 4362,
		SecurityLoadAssemblyFialed = 4372,
		SecurityNotAdminSiteUsers = 4412,
		SecurityNotEnterpriseManagerUsers = 4373,
		SecurityTACLSaveFailed = 4374,
		SecurityWebPageAccessPermisionDenied = 4449,
		SendDataToServerFailed = 4109,
		SerialNumGetFailed = 4322,
		SetOutOffOfficeMissAgent = 4295,
		SetOutOffOfficeMissFromToDate = 4450,
		SMTPErr = 4246,
		SQLExecuteFailed = 4414,
		StepBatchApproveErrInvalidStepState = 4347,
		StepBatchApproveErrInvalidTaskState = 4346,
		StepBatchApproveErrPermDenied = 4348,
		StepShareLnkNotExist = 4219,
		StepTransferErrInvalidStepState = 4343,
		StepTransferErrInvalidTaskState = 4342,
		StepTransferErrPermDenied = 4344,
		SysSettingUserInfoMantSaveFailed = 4398,
		TableNotIncludeInProcessDataDefine = 4307,
		TaskAbortErrInvalidTaskState = 4333,
		TaskAbortErrPermDenied = 4334,
		TaskContinueErrInvalidTaskState = 4337,
		TaskContinueErrPermDenied = 4338,
		TaskContinueErrUnknownStoreState = 4339,
		TaskDeleteErrInvalidTaskState = 4335,
		TaskDeleteErrPermDenied = 4336,
		TaskJumpErrInvalidStep = 4350,
		TaskJumpErrInvalidStepState = 4351,
		TaskJumpErrInvalidTaskState = 4349,
		TaskJumpErrPermDenied = 4352,
		TaskJumpMissFromStep = 4353,
		TaskNotExist = 4217,
		TaskPickBackErrInvalidTaskState = 4331,
		TaskPickBackErrNeedNot = 4332,
		TaskPickBackErrPermDenied = 4330,
		TaskRestartErrNotHumanStartProcess = 4294,
		TaskRecedeBackErrInvalidStartStep = 4420,
		TaskRecedeBackErrInvalidTaskState = 4419,
		TaskRecedeBackErrStepConflict = 4465,
		TaskRecedeToStartErrInvalidStartStep = 4356,
		TaskRecedeToStartErrInvalidTaskState = 4355,
		TaskRecedeToStartErrNeedNot = 4354,
		TaskRecedeToStartErrPermDenied = 4357,
		TaskRejectErrInvalidTaskState = 4340,
		TaskRejectErrPermDenied = 4341,
		TaskRuleNotExist = 4488,
		TimeoutQueueInvalidNode = 4402,
		TimeoutQueueMgrFailed = 4401,
		TimeoutQueueStepFinished = 4403,
		TimeoutQueueTaskNotInRuning = 4404,
		TimeSheetDateAddMissDefineError = 4408,
		TimeSheetDateDiffMissDefineError = 4409,
		TimeSheetLoadFromFileFailed = 4400,
		TimeSheetNotExist = 4406,
		TimeSheetNotExistMember = 4407,
		TimeTriggerProcessFailed = 4262,
		TransAlreadyExist = 4105,
		TransBPMOUModifyOutofTrans = 4108,
		TransCommitNotInTrans = 4106,
		TransRollbackNotInTrans = 4107,
		TrasnFlowDataSetToDataSetFailed = 4257,
		TreeViewRefreshCOUFail = 4183,
		TryAccessFormDataBeforeFormDataCreate = 4269,
		TypeConvertFail = 3,
		TypeMissMatch = 4,
		/// <summary>
		/// UnKnowError is 1, not 0. No member of this enum is 0, so default(BPMExceptionType) has
		/// no name and formats as "0".
		/// </summary>
		UnKnowError = 1,
		UnKnowErrorBPMOULoadOrgnizationInfo = 4102,
		UnKnowTimeoutType = 4490,
		UploadFileSaveError = 4296,
		UserException = 4328,
		UserExceptionLoged = 4394,
		UserIsNotAnyOUMember = 4160,
		UserNotExist = 4156,
		VersionMiss = 4386,
		WebOpenNoHttpContext = 4410,
		WriteFileErr = 4189
	}
	/// <summary>
	/// Unknow is 0 and is the default. The four Enterprise members on one line take 2 to 5 in
	/// order.
	/// </summary>
	public enum BPMLicenceType
	{
		Unknow,
		Trial,
		EnterpriseByUser, EnterpriseByProcess, EnterpriseByConcurrentUsers, EnterpriseByCPU
	}
	/// <summary>
	/// Members are alphabetical with implicit values, from Added 0 to Unchanged 4. An uninitialised
	/// BPMObjectState therefore reads as Added, not Unchanged.
	/// </summary>
	public enum BPMObjectState
	{
		Added, 
		Deleted, 
		Detached, 
		Modified, 
		Unchanged
	}
	/// <summary>
	/// The long base type is required because FullControl, 4294967295 (2^32 - 1), exceeds
	/// int.MaxValue. The named bits run from Read 1 to ActivityMonitor 256 and together sum to 511.
	/// A test (p &amp; FullControl) == FullControl needs all 32 low bits, not just those nine.
	/// </summary>
	public enum BPMPermision : long
	{
		ActivityMonitor = 256, 
		Execute = 16, 
		FullControl = 4294967295, 
		List = 8, 
		Modify = 4, 
		None = 0, 
		OnlineMonitor = 128, 
		Read = 1, 
		TaskAdmin = 64, 
		TaskRead = 32, 
		Write = 2
	}
	/// <summary>
	/// Share is 0 and so is the default policy; Deny is 2.
	/// </summary>
	public enum CandidatePolicy
	{
		Share, 
		Candidate, 
		Deny
	}
	/// <summary>
	/// DefaultValue 0, SaveValue 1, FilterValue 2.
	/// </summary>
	public enum ColumnExpressField
	{
		DefaultValue,
		SaveValue,
		FilterValue
	}
	/// <summary>
	/// Values are explicit, so Parallel stays 0 and Serial stays 1 even if the members are
	/// reordered.
	/// </summary>
	public enum ConsignRoutingType
	{
		Parallel = 0,
		Serial = 1
	}
	/// <summary>
	/// Forward is explicitly 0 and Return 1.
	/// </summary>
	public enum ConsignReturnType
	{
		Forward = 0,
		Return = 1
	}
	/// <summary>
	/// RecordNotExist 0, FirstTimeEnterStep 1, EveryEnterStep 2, by declaration order.
	/// </summary>
	public enum CreateRecordType
	{
		RecordNotExist,
		FirstTimeEnterStep,
		EveryEnterStep
	}
	/// <summary>
	/// Update is 0 and the default, Insert is 1, Delete is 2.
	/// </summary>
	public enum DBADUpdateType
	{
		Update,
		Insert,
		Delete
	}
	/// <summary>
	/// None is 3, not 0, so a default DeadlineType is AfterEnterStep rather than None.
	/// FirstTimeEnterStep comes last as 4.
	/// </summary>
	public enum DeadlineType
	{
		AfterEnterStep, 
		AfterTaskCreate, 
		Absolute, 
		None, 
		FirstTimeEnterStep
	}
	/// <summary>
	/// EveryDay 0, EveryWorkDay 1, Days 2.
	/// </summary>
	public enum DailyFrequencyType
	{
		EveryDay,
		EveryWorkDay,
		Days
	}
	/// <summary>
	/// There are nineteen members with implicit values 0 to 18. Similar names are separate values
	/// and cannot be swapped. SameRecipientAutoApproved is 3 but SameRecipientAutoApprove is 8.
	/// TimeOutAutoProcessed is 4 but TimeOutAutoProcess is 9. BatchApprove is 6 but BatchApproved
	/// is 10.
	/// </summary>
	public enum EventType
	{
		FormDataPrepared,
		TaskDeleted,
		OnDataValidate,
		SameRecipientAutoApproved,
		TimeOutAutoProcessed,
		HumanProcess,
		BatchApprove,
		NoRecipientSikp,
		SameRecipientAutoApprove,
		TimeOutAutoProcess,
		BatchApproved,
		Save,
		BeforePostMergeIn,
		OnTimeoutNotify,
		OnTimeoutDeadline,
		OnFiltering,
		TaskAborted,
		TaskApproved,
		TaskRejected
	}
	/// <summary>
	/// ImportData is 0 and AsAttach is 1.
	/// </summary>
	public enum FileTriggerType
	{
		ImportData, AsAttach
	}
	/// <summary>
	/// There are twenty-eight members numbered 0 to 27, with UnKnow as 0 and the default. Link is
	/// 11 and is the only member not named as a node.
	/// </summary>
	public enum FlowElementType
	{
		UnKnow,
		ActivityNode,
		ArchiveNode,
		ConditionNode,
		EndNode,
		InNode,
		JoinNode,
		NotifyNode,
		OutNode,
		SplitNode,
		StartNode,
		Link,
		ConvergeNode,
		DivergeNode,
		TimeTriggerNode,
		FileTriggerNode,
		DBTrigerNode,
		DBAdapterNode,
		XMLAdapterNode,
		FileAdapterNode,
		SQLPluginNode,
		DotNetPluginNode,
		WinDLLPluginNode,
		SnapshotNode,
		DecisionNode,
		CodePluginNode,
		ConnectNode,
		RuntimeNode
	}
	/// <summary>
	/// PrimaryKey 0, TaskID 1, FormApplication 2.
	/// </summary>
	public enum FormDataRelationshipType
	{
		PrimaryKey, TaskID, FormApplication
	}
	/// <summary>
	/// Unknown is the last member (4), so the default FrequencyType is Daily, not Unknown.
	/// </summary>
	public enum FrequencyType
	{
		Daily, 
		Weekly, 
		Monthly, 
		Once, 
		Unknown
	}
	/// <summary>
	/// The explicit int base matches the C# default. The eleven members run from NotityNodeMessage
	/// 0 to IndicateTask 10.
	/// </summary>
	public enum MessageCat : int
	{
		NotityNodeMessage,
		NewTaskNormal,
		Approved,
		Rejected,
		Aborted,
		Deleted,
		StepStopHumanOpt,
		StepStopVoteFinished,
		TimeoutNotify,
		RecedeBack,
		IndicateTask
	}
	/// <summary>
	/// MyPosted 0, MyProcessed 1, AllAccessable 2.
	/// </summary>
	public enum HistoryTaskType
	{
		MyPosted, MyProcessed, AllAccessable
	}
	/// <summary>
	/// Activity handles use the low eight bits (1 to 128) and line handles use bits 256 to 2048.
	/// The two groups never overlap, so one value can be tested for either kind with a mask.
	/// </summary>
	public enum HotPointType : long
	{
		None = 0, 
		/// <summary>
		/// LineAll is 256+512+1024+2048 = 3840, every line bit.
		/// </summary>
		LineAll = 3840, 
		LineCornerPoint = 1024, 
		/// <summary>
		/// LineEndPoint is LineFromPoint 256 plus LineToPoint 512, giving 768, so it matches either
		/// end.
		/// </summary>
		LineEndPoint = 768, 
		LineFromPoint = 256, 
		LineMiddlePoint = 2048, 
		LineToPoint = 512, 
		/// <summary>
		/// ActivityAll is 1+2+4+...+128 = 255, all eight activity handles.
		/// </summary>
		ActivityAll = 255, 
		ActivityLeftBottom = 32, 
		ActivityLeftMiddle = 16, 
		ActivityLeftTop = 8, 
		/// <summary>
		/// ActivityLinkAble is 1+4+16+64 = 85: RightMiddle, MiddleTop, LeftMiddle and MiddleBottom,
		/// the four edge midpoints.
		/// </summary>
		ActivityLinkAble = 85, 
		ActivityMiddleBottom = 64, 
		ActivityMiddleTop = 4, 
		ActivityRightBottom = 128, 
		ActivityRightMiddle = 1, 
		ActivityRightTop = 2, 
		/// <summary>
		/// ActivitySizeAble is 2+8+32+128 = 170: RightTop, LeftTop, LeftBottom and RightBottom, the
		/// four corners. It is disjoint from ActivityLinkAble, and 85 + 170 = 255.
		/// </summary>
		ActivitySizeAble = 170
	}
	/// <summary>
	/// Day 0 and Week 1.
	/// </summary>
	public enum MonthlyFrequencyType
	{
		Day,
		Week
	}
	/// <summary>
	/// OK is 2, so the default result is Empty and success has to be checked against OK explicitly.
	/// </summary>
	public enum NameCheckResult
	{
		Empty, NotBeginWithLetter, OK
	}
	/// <summary>
	/// Every nonzero member is a distinct single power of two from 1 to 32768, sixteen bits in all,
	/// and no composite member is named. Combine permissions with |, for example AgentPost|Abort =
	/// 9, and test each one with &amp;.
	/// </summary>
	public enum NodePermision : long
	{
		Abort = 8, 
		AgentPost = 1, 
		AgentWrite = 2, 
		AssignOwner = 8192, 
		BatchApprove = 512, 
		Consign = 16384, 
		Continue = 32, 
		Delete = 16, 
		InviteIndicate = 32768, 
		Jump = 128, 
		None = 0, 
		PickBackRestart = 4, 
		Public = 256, 
		RecedeBack = 2048, 
		RecedeRestart = 1024, 
		Reject = 4096, 
		Transfer = 64
	}
	/// <summary>
	/// TitleAndMessage 0 is the default; MessageOnly 1.
	/// </summary>
	public enum NotifyContentType
	{
		TitleAndMessage,
		MessageOnly
	}
	/// <summary>
	/// None is 0, so an unset NotifyType means no notification channel.
	/// </summary>
	public enum NotifyType
	{
		None,
		Mail,
		SMS
	}
	/// <summary>
	/// InOffice 0 is the default; Out 1, Period 2.
	/// </summary>
	public enum OutOfOfficeState
	{
		InOffice,
		Out,
		Period
	}
	/// <summary>
	/// ServerName 0, SameAsStep 1, TriggerTask 2.
	/// </summary>
	public enum OutServerElementType
	{
		ServerName,
		SameAsStep,
		TriggerTask
	}
	#endregion

	#region Interface
	/// <summary>
	/// The only member is the read-only CnnData; implementers expose it but callers cannot replace
	/// it through this interface.
	/// </summary>
	public interface IBPMServer
	{
		CnnData CnnData{get;}
	}
	/// <summary>
	/// Implementers carry two settable BPMObjectNameCollection values, Header and
	/// ReferencedAssemblies.
	/// </summary>
	public interface IDotNetEnvContainer
	{
		BPMObjectNameCollection Header{get;set;}
		BPMObjectNameCollection ReferencedAssemblies{get;set;}
	}
	/// <summary>
	/// Exposes enumeration and Count for writing items out. GetNewItem and InterAdd let a caller
	/// make an item and append it without knowing the collection's concrete item type.
	/// </summary>
	public interface IPackableCollection
	{
		System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// Returns the item as IPackableItem, so a caller can call Read on it before passing it to
		/// InterAdd.
		/// </summary>
		IPackableItem GetNewItem();
		void InterAdd(IPackableItem value);
		int Count{get;}
	}
	/// <summary>
	/// Each item reads and writes its own state through a Package, in the two directions of the
	/// same exchange.
	/// </summary>
	public interface IPackableItem
	{
		void Read(Package pkg);
		void Write(Package pkg);
	}
	/// <summary>
	/// Groups seven settable settings: the SN column, table and description as strings, SNColumns,
	/// SNFrom and SNIncrement as ints, and SNPrefix as an AspxBlock.
	/// </summary>
	public interface ISNContainer
	{
		string SNColumnName{get;set;}
		int SNColumns{get;set;}
		string SNDesc{get;set;}
		int SNFrom{get;set;}
		int SNIncrement{get;set;}
		AspxBlock SNPrefix{get;set;}
		string SNTableName{get;set;}
	}
	#endregion

	#region Delegate
	/// <summary>
	/// Handler signature for a change at one position: it receives the collection, the index and
	/// the value involved.
	/// </summary>
	public delegate void BPMListChangeEventHandler(object collection,int index,object value);
	/// <summary>
	/// Handler signature for events that concern the whole collection; it receives only the
	/// collection.
	/// </summary>
	public delegate void BPMListEventHandler(object collection);
	#endregion
}

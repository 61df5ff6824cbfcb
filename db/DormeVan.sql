-- The DormeVan database: the tables that the classes of src/ save, the views they read and every
-- stored procedure they call. Plain T-SQL in batches separated by GO, so that it loads as it is into
-- SQL Server (sqlcmd -S SERVER -d DormeVan -i db/DormeVan.sql) and into the SQL Server stand-in
-- under stubs/SqlServer, which reads it at start.

-- Tables

CREATE TABLE Account (
	AccountID nvarchar(10) NOT NULL,
	BusiTypeID nvarchar(10) NULL,
	AccountDesc nvarchar(60) NULL,
	CoagentID nvarchar(10) NULL,
	JobID nvarchar(20) NULL,
	ConsolID nvarchar(20) NULL,
	BalanceDirectionID nvarchar(10) NULL,
	AccountMoneyTypeID nvarchar(10) NULL,
	AccountAmount decimal(18, 4) NULL,
	InvoiceTypeID nvarchar(10) NULL,
	InvoiceNo nvarchar(50) NULL,
	IsTaxInvoice bit NULL,
	InvoiceHeader nvarchar(30) NULL,
	InvoiceAmount decimal(18, 4) NULL,
	TemplateID nvarchar(10) NULL,
	OtherNo nvarchar(30) NULL,
	BranchID nvarchar(10) NULL,
	AccountBranchID nvarchar(10) NULL,
	SourceAccountID nvarchar(10) NULL,
	IsDispart bit NULL,
	IsNotForSettle bit NULL,
	IsPayApply bit NULL,
	PayApplyDesc nvarchar(128) NULL,
	PayDate smalldatetime NULL,
	PayApplyResultID nvarchar(10) NULL,
	PayApplyResultDesc nvarchar(256) NULL,
	PayApplyHandler nvarchar(10) NULL,
	PayApplyHandleDate smalldatetime NULL,
	IsAuditing bit NULL,
	AuditingHandler nvarchar(10) NULL,
	AuditingDate smalldatetime NULL,
	Attn nvarchar(30) NULL,
	Tel nvarchar(30) NULL,
	Creator nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	AccountStatusID nvarchar(10) NULL,
	TimeStamp timestamp,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_Account PRIMARY KEY (AccountID)
);
GO

CREATE TABLE AccountFund (
	AccountFundID varchar(10) NOT NULL,
	AccountID varchar(10) NULL,
	FundID varchar(10) NULL,
	FundMoneyTypeID varchar(10) NULL,
	FundAmount decimal(18, 4) NULL,
	Memo varchar(128) NULL,
	CONSTRAINT PK_AccountFund PRIMARY KEY (AccountFundID)
);
GO

CREATE TABLE AuthorizedMachine (
	AuthorizedMachineID varchar(10) NOT NULL,
	CPUProcessorId varchar(60) NULL,
	FirstLoginTime datetime NULL,
	LastAccessIP varchar(60) NULL,
	HostName varchar(30) NULL,
	IsAuthorized bit NULL,
	AuthorizedID varchar(10) NULL,
	AuthorizedTime datetime NULL,
	CompanyName varchar(128) NULL,
	ContactName varchar(30) NULL,
	Tel varchar(30) NULL,
	Msn varchar(60) NULL,
	Memo varchar(128) NULL,
	CONSTRAINT PK_AuthorizedMachine PRIMARY KEY (AuthorizedMachineID)
);
GO

CREATE TABLE Branch (
	BranchID nvarchar(10) NOT NULL,
	FSID nvarchar(30) NULL,
	CoagentID nvarchar(10) NULL,
	BranchShort nvarchar(20) NULL,
	AccountBranchID nvarchar(10) NULL,
	BranchName nvarchar(128) NULL,
	BranchNameEN nvarchar(128) NULL,
	Address nvarchar(128) NULL,
	AddressEN nvarchar(128) NULL,
	BranchManager nvarchar(20) NULL,
	TEL nvarchar(128) NULL,
	FAX nvarchar(30) NULL,
	Mobile nvarchar(30) NULL,
	Email nvarchar(128) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_Branch PRIMARY KEY (BranchID)
);
GO

CREATE TABLE BranchBank (
	BranchBankID varchar(10) NOT NULL,
	GroupCode varchar(30) NULL,
	FSID varchar(30) NULL,
	BranchID varchar(10) NULL,
	DisplayName varchar(60) NULL,
	BankName varchar(60) NULL,
	BankMoneyType varchar(10) NULL,
	AccountName varchar(30) NULL,
	IsPublic bit NULL,
	BankAccount varchar(60) NULL,
	BankNameEN varchar(60) NULL,
	BankAddress varchar(128) NULL,
	BankCode varchar(30) NULL,
	Memo varchar(128) NULL,
	CONSTRAINT PK_BranchBank PRIMARY KEY (BranchBankID)
);
GO

CREATE TABLE BranchProperty (
	BranchPropertyID nvarchar(10) NOT NULL,
	BranchID nvarchar(10) NULL,
	PropertyTypeID nvarchar(10) NULL,
	PropertyValue nvarchar(128) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_BranchProperty PRIMARY KEY (BranchPropertyID)
);
GO

CREATE TABLE BranchVoucherConfig (
	BranchVoucherConfigID nvarchar(10) NOT NULL,
	BranchID nvarchar(10) NULL,
	IncomeDebitSubjectNo nvarchar(30) NULL,
	IncomeCreditSubjectNo nvarchar(30) NULL,
	PaymentDebitSubjectNo nvarchar(30) NULL,
	PaymentCreditSubjectNo nvarchar(30) NULL,
	FundIncomeCreditSubjectNo nvarchar(30) NULL,
	FundPaymentDebitSubjectNo nvarchar(30) NULL,
	BankCommisionSubjectNo nvarchar(30) NULL,
	PrepaySubjectNo nvarchar(30) NULL,
	IncomeMoreSubjectNo nvarchar(30) NULL,
	IncomeLessSubjectNo nvarchar(30) NULL,
	PayMoreSubjectNo nvarchar(30) NULL,
	PayLessSubjectNo nvarchar(30) NULL,
	SettleItemManner smallint NULL,
	SettleItemCoagent bit NULL,
	SettleItemBranch bit NULL,
	SettleItemSales bit NULL,
	GroupCodeAccount nvarchar(30) NULL,
	GroupCodeFundIncome nvarchar(30) NULL,
	GroupCodeFundPayment nvarchar(30) NULL,
	Prepare nvarchar(30) NULL,
	FinanceSystemTypeID nvarchar(10) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_BranchVoucherConfig PRIMARY KEY (BranchVoucherConfigID)
);
GO

CREATE TABLE BusiType (
	BusiTypeID nvarchar(10) NOT NULL,
	BusiTypeDef nvarchar(30) NULL,
	IsPurchase bit NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_BusiType PRIMARY KEY (BusiTypeID)
);
GO

CREATE TABLE CFeeType (
	CFeeTypeID nvarchar(10) NOT NULL,
	CFeeTypeDefCN nvarchar(30) NULL,
	CFeeTypeDefEN nvarchar(30) NULL,
	CFeeTypeDefBIG nvarchar(30) NULL,
	IsUsed bit NULL,
	IsDoFor bit NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_CFeeType PRIMARY KEY (CFeeTypeID)
);
GO

CREATE TABLE CJobBalance (
	CJobBalanceID nvarchar(10) NOT NULL,
	CJobID nvarchar(20) NULL,
	CJobGoodsID nvarchar(10) NULL,
	Seq int NULL,
	BalanceDirectionID nvarchar(10) NULL,
	CoagentID nvarchar(10) NULL,
	CFeeTypeID nvarchar(10) NULL,
	MoneyTypeID nvarchar(10) NULL,
	Amount decimal(18, 4) NULL,
	AccountID nvarchar(10) NULL,
	BranchID nvarchar(10) NULL,
	CreateID nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	UpdateID nvarchar(10) NULL,
	UpdateTime smalldatetime NULL,
	TimeStamp timestamp,
	BalanceStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_CJobBalance PRIMARY KEY (CJobBalanceID)
);
GO

CREATE TABLE CJobFeeConfig (
	CJobFeeConfigID nvarchar(10) NOT NULL,
	BranchID nvarchar(10) NULL,
	CustomerID nvarchar(10) NULL,
	CJobSiteID nvarchar(10) NULL,
	CJobTypeID nvarchar(10) NULL,
	IsEveryContainer bit NULL,
	BalanceDirectionID nvarchar(10) NULL,
	CFeeTypeID nvarchar(10) NULL,
	CoagentID nvarchar(10) NULL,
	Amount decimal(18, 4) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_CJobFeeConfig PRIMARY KEY (CJobFeeConfigID)
);
GO

CREATE TABLE CJobGoods (
	CJobGoodsID nvarchar(10) NOT NULL,
	CJobID nvarchar(20) NULL,
	ContainerSizeID nvarchar(10) NULL,
	ContainerNum nvarchar(60) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_CJobGoods PRIMARY KEY (CJobGoodsID)
);
GO

CREATE TABLE CJobJoinPage (
	CJobJoinPageID nvarchar(10) NOT NULL,
	CJobID nvarchar(20) NULL,
	CJobJoinPageNum nvarchar(30) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_CJobJoinPage PRIMARY KEY (CJobJoinPageID)
);
GO

CREATE TABLE CJobLog (
	CJobLogID nvarchar(20) NOT NULL,
	CJobLogTypeID nvarchar(10) NULL,
	CJobID nvarchar(20) NULL,
	OperateContent nvarchar(30) NULL,
	IsPublic bit NULL,
	OperateID nvarchar(10) NULL,
	OperateTime smalldatetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_CJobLog PRIMARY KEY (CJobLogID)
);
GO

CREATE TABLE CJobTruck (
	CJobTruckID nvarchar(10) NOT NULL,
	CJobID nvarchar(20) NULL,
	TruckerID nvarchar(10) NULL,
	TruckerPIC nvarchar(30) NULL,
	TruckerTEL nvarchar(30) NULL,
	TruckerFAX nvarchar(30) NULL,
	TruckerMobile nvarchar(30) NULL,
	TruckerEmail nvarchar(30) NULL,
	TruckerMsn nvarchar(30) NULL,
	IsDriverBook bit NULL,
	TruckingCharge decimal(18, 4) NULL,
	PickupStackID nvarchar(10) NULL,
	DeliveryStackID nvarchar(10) NULL,
	PickupAddressInfo nvarchar(256) NULL,
	TruckFileContent image NULL,
	TemplateID nvarchar(10) NULL,
	Creator nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	JobTruckStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_CJobTruck PRIMARY KEY (CJobTruckID)
);
GO

CREATE TABLE CJobTruckPickInfo (
	CJobTruckPickInfoID varchar(10) NOT NULL,
	CJobTruckID varchar(10) NULL,
	FactoryName varchar(128) NULL,
	FactoryAddress varchar(128) NULL,
	PickupTime varchar(20) NULL,
	FactoryContact varchar(30) NULL,
	FactoryTel varchar(20) NULL,
	FactoryFax varchar(20) NULL,
	FactoryMobile varchar(20) NULL,
	Memo varchar(60) NULL,
	CONSTRAINT PK_CJobTruckPickInfo PRIMARY KEY (CJobTruckPickInfoID)
);
GO

CREATE TABLE CJobTypeFeeType (
	CJobTypeFeeTypeID nvarchar(10) NOT NULL,
	CJobTypeID nvarchar(20) NULL,
	CFeeTypeID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_CJobTypeFeeType PRIMARY KEY (CJobTypeFeeTypeID)
);
GO

CREATE TABLE Coagent (
	CoagentID nvarchar(10) NOT NULL,
	FSID nvarchar(30) NULL,
	CountryID nvarchar(10) NULL,
	Region nvarchar(128) NULL,
	ProductInfo nvarchar(128) NULL,
	CoagentShort nvarchar(60) NULL,
	CoagentNameCN nvarchar(128) NULL,
	CoagentNameEN nvarchar(128) NULL,
	IsCustomer bit NULL,
	IsShipper bit NULL,
	IsConsignee bit NULL,
	IsAgent bit NULL,
	IsCarrier bit NULL,
	IsCargo bit NULL,
	IsCustomsBroker bit NULL,
	IsTruck bit NULL,
	IsExpressCompany bit NULL,
	IsWarehouse bit NULL,
	IsDriver bit NULL,
	IsBranch bit NULL,
	IsSpecial bit NULL,
	IsCommission bit NULL,
	IsInsure bit NULL,
	IsCustomerTrade bit NULL,
	IsForeignTrader bit NULL,
	IsBank bit NULL,
	IsHKECustomer bit NULL,
	IsOther bit NULL,
	CoagentTel nvarchar(30) NULL,
	CoagentFax nvarchar(30) NULL,
	CoagentMobile nvarchar(30) NULL,
	CoagentAddressCN nvarchar(256) NULL,
	CoagentAddressEN nvarchar(256) NULL,
	CoagentCustomAddressCN nvarchar(128) NULL,
	BranchID nvarchar(10) NULL,
	CreditAmount decimal(18, 4) NULL,
	ContractNo nvarchar(30) NULL,
	ContractCreditDays decimal(18, 4) NULL,
	ContractExpDate smalldatetime NULL,
	PayConditionID nvarchar(10) NULL,
	PaySettleDays decimal(18, 4) NULL,
	PaySettleNoticeDays decimal(18, 4) NULL,
	Creator nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	UpdateID nvarchar(10) NULL,
	UpdateTime smalldatetime NULL,
	CoagentStatusID nvarchar(10) NULL,
	TimeStamp timestamp,
	Memo nvarchar(512) NULL,
	CONSTRAINT PK_Coagent PRIMARY KEY (CoagentID)
);
GO

CREATE TABLE CoagentBankAccount (
	CoagentBankAccountID nvarchar(10) NOT NULL,
	CoagentID nvarchar(10) NULL,
	BankAccountMoneyTypeID nvarchar(10) NULL,
	BankAccountName nvarchar(128) NULL,
	BankAccountNo nvarchar(128) NULL,
	BankAccountBank nvarchar(128) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_CoagentBankAccount PRIMARY KEY (CoagentBankAccountID)
);
GO

CREATE TABLE CoagentContact (
	CoagentContactID nvarchar(10) NOT NULL,
	CoagentID nvarchar(10) NULL,
	IsDefault bit NULL,
	FuncDesc nvarchar(20) NULL,
	ContactName nvarchar(20) NULL,
	ContactPhone nvarchar(30) NULL,
	ContactFax nvarchar(30) NULL,
	ContactMobile nvarchar(30) NULL,
	ContactEmail nvarchar(30) NULL,
	ContactMsn nvarchar(30) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_CoagentContact PRIMARY KEY (CoagentContactID)
);
GO

CREATE TABLE CoagentFactory (
	CoagentFactoryID varchar(10) NOT NULL,
	CoagentID varchar(10) NULL,
	FactoryName varchar(60) NULL,
	FactoryAddress varchar(128) NULL,
	ContactName varchar(20) NULL,
	ContactPhone varchar(30) NULL,
	ContactMobile varchar(30) NULL,
	ContactFax varchar(30) NULL,
	ContactEmail varchar(30) NULL,
	ContactMsn varchar(30) NULL,
	Memo varchar(128) NULL,
	CONSTRAINT PK_CoagentFactory PRIMARY KEY (CoagentFactoryID)
);
GO

CREATE TABLE CoagentInterface (
	CoagentInterfaceID varchar(10) NOT NULL,
	CoagentID varchar(10) NULL,
	InterfaceTypeID varchar(10) NULL,
	InterfaceURL varchar(128) NULL,
	InterfaceApplySN varchar(128) NULL,
	InterfaceStatusID varchar(10) NULL,
	Memo varchar(128) NULL,
	CONSTRAINT PK_CoagentInterface PRIMARY KEY (CoagentInterfaceID)
);
GO

CREATE TABLE CoagentInvoiceHeader (
	CoagentInvoiceHeaderID nvarchar(10) NOT NULL,
	CoagentID nvarchar(10) NULL,
	InvoiceHeader nvarchar(30) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_CoagentInvoiceHeader PRIMARY KEY (CoagentInvoiceHeaderID)
);
GO

CREATE TABLE CoagentPort (
	CoagentPortID nvarchar(20) NOT NULL,
	CoagentID nvarchar(10) NULL,
	PortID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_CoagentPort PRIMARY KEY (CoagentPortID)
);
GO

CREATE TABLE CoagentSales (
	CoagentSalesID nvarchar(10) NOT NULL,
	SalesID nvarchar(10) NULL,
	CoagentID nvarchar(10) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_CoagentSales PRIMARY KEY (CoagentSalesID)
);
GO

CREATE TABLE CodeTable (
	CodeTableName nvarchar(50) NOT NULL,
	ID nvarchar(10) NOT NULL,
	DefCN nvarchar(30) NULL,
	DefEN nvarchar(30) NULL,
	DefBIG nvarchar(30) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_CodeTable PRIMARY KEY (CodeTableName, ID)
);
GO

CREATE TABLE CodeTableMng (
	CodeTableMngID nvarchar(10) NOT NULL,
	DisplayName nvarchar(30) NULL,
	GroupName nvarchar(30) NULL,
	DBTableName nvarchar(30) NULL,
	IsSTDCodeTable bit NULL,
	WhereString nvarchar(256) NULL,
	SN int NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_CodeTableMng PRIMARY KEY (CodeTableMngID)
);
GO

CREATE TABLE CodeTableMngDetail (
	CodeTableMngDetailID nvarchar(10) NOT NULL,
	CodeTableMngID nvarchar(10) NULL,
	ColumnKey nvarchar(60) NULL,
	DisplayName nvarchar(60) NULL,
	IsCode bit NULL,
	IsHide bit NULL,
	CodeSourceTable nvarchar(60) NULL,
	IDColumnName nvarchar(60) NULL,
	ValueColumnName nvarchar(60) NULL,
	DefaultColumnValue nvarchar(60) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_CodeTableMngDetail PRIMARY KEY (CodeTableMngDetailID)
);
GO

CREATE TABLE Consol (
	ConsolID varchar(20) NOT NULL,
	ConsolTypeID varchar(10) NULL,
	IsBooking bit NULL,
	IsDoContainer bit NULL,
	IsNofify bit NULL,
	IsDischarged bit NULL,
	IsDoCustom bit NULL,
	IsDoBol bit NULL,
	IsDoFill bit NULL,
	IsTelexRelease bit NULL,
	IsDoBalance bit NULL,
	IsInvoice bit NULL,
	IsAuditing bit NULL,
	PayModeID varchar(10) NULL,
	AgentID varchar(10) NULL,
	AgentPIC varchar(30) NULL,
	AgentTEL varchar(30) NULL,
	AgentFAX varchar(30) NULL,
	AgentMobile varchar(30) NULL,
	AgentEmail varchar(30) NULL,
	AgentMsn varchar(30) NULL,
	CargoID varchar(10) NULL,
	CargoPIC varchar(30) NULL,
	CargoTEL varchar(30) NULL,
	CargoFAX varchar(30) NULL,
	CargoMobile varchar(30) NULL,
	CargoEmail varchar(30) NULL,
	CargoMsn varchar(30) NULL,
	SO varchar(30) NULL,
	ClosingDate smalldatetime NULL,
	ETD smalldatetime NULL,
	ETA smalldatetime NULL,
	CarrierID varchar(10) NULL,
	CarrierPIC varchar(30) NULL,
	CarrierTEL varchar(30) NULL,
	CarrierFAX varchar(30) NULL,
	CarrierMobile varchar(30) NULL,
	CarrierEmail varchar(30) NULL,
	CarrierMsn varchar(30) NULL,
	ConsolCargoID varchar(10) NULL,
	ConsolCargoPIC varchar(30) NULL,
	ConsolCargoTEL varchar(30) NULL,
	ConsolCargoFAX varchar(30) NULL,
	ConsolCargoMobile varchar(30) NULL,
	ConsolCargoEmail varchar(30) NULL,
	ConsolCargoMsn varchar(30) NULL,
	VesselName varchar(30) NULL,
	ShippingLine varchar(30) NULL,
	POL varchar(10) NULL,
	POD varchar(10) NULL,
	HouseBLNo varchar(60) NULL,
	MasterBLNo varchar(20) NULL,
	ReferenceNo varchar(128) NULL,
	FinalDestination varchar(50) NULL,
	ShippingMark varchar(512) NULL,
	ComDescribe varchar(512) NULL,
	CustomsCompany varchar(60) NULL,
	CustomsBrokerID varchar(10) NULL,
	CustomsBrokerPIC varchar(30) NULL,
	CustomsBrokerTEL varchar(30) NULL,
	CustomsBrokerFAX varchar(30) NULL,
	CustomsBrokerMobile varchar(30) NULL,
	CustomsBrokerEmail varchar(30) NULL,
	CustomsBrokerMsn varchar(30) NULL,
	ClearanceDate smalldatetime NULL,
	ContainerNum varchar(60) NULL,
	SealNum varchar(60) NULL,
	ContainerSizeID varchar(10) NULL,
	PackTypeID varchar(10) NULL,
	GrossWeight float NULL,
	Measurement float NULL,
	Pieces float NULL,
	BranchID varchar(10) NULL,
	Principal varchar(10) NULL,
	CoPrincipal varchar(10) NULL,
	SettleFlagDate smalldatetime NULL,
	ConsolStatusID varchar(10) NULL,
	Creator varchar(10) NULL,
	CreateTime smalldatetime NULL,
	UpdateID varchar(10) NULL,
	UpdateTime smalldatetime NULL,
	TimeStamp datetime NULL,
	Memo varchar(512) NULL,
	CONSTRAINT PK_Consol PRIMARY KEY (ConsolID)
);
GO

CREATE TABLE ConsolBalance (
	ConsolBalanceID char(10) NOT NULL,
	ConsolID char(20) NULL,
	BalanceDirectionID char(10) NULL,
	CoagentID char(10) NULL,
	FeeTypeID char(10) NULL,
	MoneyTypeID char(10) NULL,
	Amount decimal(18, 4) NULL,
	UnitPrice decimal(18, 4) NULL,
	UnitNumber decimal(18, 4) NULL,
	AccountID char(10) NULL,
	BranchID char(10) NULL,
	CreateID char(10) NULL,
	CreateTime smalldatetime NULL,
	UpdateID char(10) NULL,
	UpdateTime smalldatetime NULL,
	TimeStamp bigint NULL,
	BalanceStatusID char(10) NULL,
	Memo char(128) NULL,
	CONSTRAINT PK_ConsolBalance PRIMARY KEY (ConsolBalanceID)
);
GO

CREATE TABLE ConsolFile (
	ConsolFileID nvarchar(10) NOT NULL,
	ConsolID nvarchar(20) NULL,
	JobFileCatalogID nvarchar(10) NULL,
	JobFileTypeID nvarchar(10) NULL,
	FileNo nvarchar(20) NULL,
	FileName nvarchar(50) NULL,
	FileDesc nvarchar(60) NULL,
	FileContent image NULL,
	TemplateID nvarchar(10) NULL,
	CoagentInterfaceID nvarchar(10) NULL,
	ExternalNo nvarchar(30) NULL,
	ReturnContent image NULL,
	JobFileStatusID nvarchar(10) NULL,
	JobFileStatusTime smalldatetime NULL,
	VerifyCode nvarchar(20) NULL,
	Creator nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_ConsolFile PRIMARY KEY (ConsolFileID)
);
GO

CREATE TABLE ConsolGoods (
	ConsolGoodsID nvarchar(10) NOT NULL,
	ConsolID nvarchar(20) NULL,
	PackTypeID nvarchar(10) NULL,
	ContainerSizeID nvarchar(10) NULL,
	ContainerNumber nvarchar(60) NULL,
	SealNumber nvarchar(60) NULL,
	Piece int NULL,
	GrossWeight decimal(18, 4) NULL,
	Measurement decimal(18, 4) NULL,
	ConsolTruckID nvarchar(10) NULL,
	HouseBLFileID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_ConsolGoods PRIMARY KEY (ConsolGoodsID)
);
GO

CREATE TABLE ConsolLog (
	ConsolLogID nvarchar(20) NOT NULL,
	JobLogTypeID nvarchar(10) NULL,
	ConsolID nvarchar(20) NULL,
	OperateContent nvarchar(512) NULL,
	IsPublic bit NULL,
	OperateID nvarchar(20) NULL,
	OperateTime datetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_ConsolLog PRIMARY KEY (ConsolLogID)
);
GO

CREATE TABLE ConsolTruck (
	ConsolTruckID nvarchar(10) NOT NULL,
	ConsolID nvarchar(20) NULL,
	TruckerID nvarchar(10) NULL,
	TruckerPIC nvarchar(30) NULL,
	TruckerTEL nvarchar(30) NULL,
	TruckerFAX nvarchar(30) NULL,
	TruckerMobile nvarchar(30) NULL,
	TruckerEmail nvarchar(30) NULL,
	TruckerMsn nvarchar(30) NULL,
	IsDriverBook bit NULL,
	TruckingCharge decimal(18, 4) NULL,
	PickupStackID nvarchar(10) NULL,
	DeliveryStackID nvarchar(10) NULL,
	JobTruckStatusID nvarchar(10) NULL,
	TruckFileContent image NULL,
	TemplateID nvarchar(10) NULL,
	Creator nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_ConsolTruck PRIMARY KEY (ConsolTruckID)
);
GO

CREATE TABLE ConsolTruckPickInfo (
	ConsolTruckPickInfoID nvarchar(10) NOT NULL,
	ConsolTruckID nvarchar(10) NULL,
	FactoryName nvarchar(128) NULL,
	FactoryAddress nvarchar(128) NULL,
	PickupTime nvarchar(20) NULL,
	FactoryContact nvarchar(30) NULL,
	FactoryTel nvarchar(20) NULL,
	FactoryFax nvarchar(20) NULL,
	FactoryMobile nvarchar(20) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_ConsolTruckPickInfo PRIMARY KEY (ConsolTruckPickInfoID)
);
GO

CREATE TABLE EBooking (
	EBookingID nvarchar(10) NOT NULL,
	BranchID nvarchar(10) NULL,
	AcceptMobile nvarchar(30) NULL,
	CustomerName nvarchar(60) NULL,
	CustomerPIC nvarchar(30) NULL,
	CustomerTel nvarchar(30) NULL,
	CustomerFax nvarchar(30) NULL,
	CustomerMobile nvarchar(30) NULL,
	CustomerEmail nvarchar(30) NULL,
	CustomerMsn nvarchar(30) NULL,
	JobMode nvarchar(10) NULL,
	TransitType nvarchar(10) NULL,
	Paymode nvarchar(10) NULL,
	CustomsMode nvarchar(10) NULL,
	TruckMode nvarchar(10) NULL,
	TransitItem nvarchar(10) NULL,
	PickFactoryName nvarchar(128) NULL,
	PickupAddress nvarchar(128) NULL,
	PickupTime datetime NULL,
	PickupContact nvarchar(30) NULL,
	PickupTel nvarchar(30) NULL,
	PickupMobile nvarchar(30) NULL,
	ShipperInfo nvarchar(128) NULL,
	ConsigneeInfo nvarchar(128) NULL,
	NotifyPartyInfo nvarchar(128) NULL,
	ShippingMark nvarchar(512) NULL,
	ComDescribe nvarchar(512) NULL,
	POL nvarchar(30) NULL,
	POD nvarchar(30) NULL,
	FinalDestination nvarchar(30) NULL,
	ContainerSizeID1 nvarchar(10) NULL,
	ContainerNumber1 int NULL,
	ContainerSizeID2 nvarchar(10) NULL,
	ContainerNumber2 int NULL,
	ContainerSizeID3 nvarchar(10) NULL,
	ContainerNumber3 int NULL,
	Pieces int NULL,
	PackTypeID nvarchar(10) NULL,
	GrossWeight decimal(18, 4) NULL,
	Measurement decimal(18, 4) NULL,
	Notes nvarchar(512) NULL,
	SaleID nvarchar(10) NULL,
	ProcessID nvarchar(10) NULL,
	ProcessTime datetime NULL,
	ProcessMemo nvarchar(512) NULL,
	EBookingStatusID nvarchar(10) NULL,
	CreateTime datetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_EBooking PRIMARY KEY (EBookingID)
);
GO

CREATE TABLE ExceptionLog (
	ExceptionLogID nvarchar(10) NOT NULL,
	CustomerCode nvarchar(30) NULL,
	OperatorID nvarchar(10) NULL,
	Content nvarchar(1024) NULL,
	ClientVersion nvarchar(20) NULL,
	ReportDate smalldatetime NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_ExceptionLog PRIMARY KEY (ExceptionLogID)
);
GO

CREATE TABLE ExchangeRate (
	ExchangeRateID nvarchar(10) NOT NULL,
	MoneyTypeID nvarchar(10) NULL,
	ExchangeRate decimal(18, 4) NULL,
	EffTime smalldatetime NULL,
	ExpTime smalldatetime NULL,
	UpdateID nvarchar(10) NULL,
	UpdateTime smalldatetime NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_ExchangeRate PRIMARY KEY (ExchangeRateID)
);
GO

CREATE TABLE FileConfig (
	FileConfigID nvarchar(10) NOT NULL,
	FileTypeID nvarchar(10) NULL,
	FileItemCatalogID nvarchar(10) NULL,
	FileItemName nvarchar(20) NULL,
	Attribute1 nvarchar(20) NULL,
	Attribute2 nvarchar(20) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_FileConfig PRIMARY KEY (FileConfigID)
);
GO

CREATE TABLE FinanceSystemType (
	FinanceSystemTypeID nvarchar(10) NOT NULL,
	FinanceSystemTypeDefCN nvarchar(30) NULL,
	FinanceSystemTypeDefEN nvarchar(30) NULL,
	FinanceSystemTypeDefBIG nvarchar(30) NULL,
	DataSetName nvarchar(128) NULL,
	VoucherFileName nvarchar(128) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_FinanceSystemType PRIMARY KEY (FinanceSystemTypeID)
);
GO

CREATE TABLE FTContainerNumber (
	FTContainerNumberID nvarchar(10) NOT NULL,
	FTContainerNumber nvarchar(20) NULL,
	FTContainerSize nvarchar(10) NULL,
	FTJobID nvarchar(20) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_FTContainerNumber PRIMARY KEY (FTContainerNumberID)
);
GO

CREATE TABLE FTJob (
	FTJobID nvarchar(20) NOT NULL,
	FTJobModeID nvarchar(10) NULL,
	IsOrder bit NULL,
	IsOrderGoods bit NULL,
	IsOrderShip bit NULL,
	IsGoodsArrive bit NULL,
	IsCustoms bit NULL,
	CustomerID nvarchar(10) NULL,
	CustomerPIC nvarchar(30) NULL,
	CustomerTEL nvarchar(30) NULL,
	CustomerFAX nvarchar(30) NULL,
	CustomerMobile nvarchar(30) NULL,
	CustomerEmail nvarchar(30) NULL,
	CustomerMsn nvarchar(30) NULL,
	SellerID nvarchar(10) NULL,
	SellerPIC nvarchar(30) NULL,
	SellerTEL nvarchar(30) NULL,
	SellerFAX nvarchar(30) NULL,
	SellerMobile nvarchar(30) NULL,
	SellerEmail nvarchar(30) NULL,
	SellerMsn nvarchar(30) NULL,
	CarrierID nvarchar(10) NULL,
	CarrierPIC nvarchar(30) NULL,
	CarrierTEL nvarchar(30) NULL,
	CarrierFAX nvarchar(30) NULL,
	CarrierMobile nvarchar(30) NULL,
	CarrierEmail nvarchar(30) NULL,
	CarrierMsn nvarchar(30) NULL,
	GoodsName nvarchar(50) NULL,
	ContainerVolume nvarchar(30) NULL,
	Weight decimal(18, 4) NULL,
	UnitPrice decimal(18, 4) NULL,
	TotalValue decimal(18, 4) NULL,
	AgentFee decimal(18, 4) NULL,
	FTTransitItemID nvarchar(10) NULL,
	FTPayModeID nvarchar(10) NULL,
	NOD int NULL,
	ActiveTime smalldatetime NULL,
	GetDeedTime smalldatetime NULL,
	ETD smalldatetime NULL,
	ETA smalldatetime NULL,
	DeliveryTime smalldatetime NULL,
	ContractNumber nvarchar(30) NULL,
	UnderwriteTime smalldatetime NULL,
	Spec nvarchar(50) NULL,
	StartingPort nvarchar(10) NULL,
	NonContainerDate smalldatetime NULL,
	NonStackDate smalldatetime NULL,
	Destination nvarchar(10) NULL,
	FTTransitModeID nvarchar(10) NULL,
	Attentions nvarchar(256) NULL,
	Quality nvarchar(256) NULL,
	Packing nvarchar(256) NULL,
	ReferNumber1 nvarchar(50) NULL,
	ReferNumber2 nvarchar(50) NULL,
	BankID nvarchar(10) NULL,
	InsureCompanyID nvarchar(10) NULL,
	InsureNumber nvarchar(50) NULL,
	InsureMoneyType nvarchar(10) NULL,
	InsureFee decimal(18, 4) NULL,
	CustomsID nvarchar(10) NULL,
	CustomsNumber nvarchar(50) NULL,
	CheckNumber nvarchar(50) NULL,
	CustomsTime smalldatetime NULL,
	TariffTime smalldatetime NULL,
	FTFeeModeID nvarchar(10) NULL,
	FeeType1 nvarchar(10) NULL,
	FeeType2 nvarchar(10) NULL,
	FeeType3 nvarchar(10) NULL,
	FeeType4 nvarchar(10) NULL,
	BranchID nvarchar(10) NULL,
	Creator nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	FTJobStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_FTJob PRIMARY KEY (FTJobID)
);
GO

CREATE TABLE FTJobBalance (
	FTJobBalanceID nvarchar(10) NOT NULL,
	FTJobID nvarchar(20) NULL,
	BalanceDirectionID nvarchar(10) NULL,
	CoagentID nvarchar(10) NULL,
	FTFeeTypeID nvarchar(10) NULL,
	MoneyTypeID nvarchar(10) NULL,
	Amount decimal(18, 4) NULL,
	AccountID nvarchar(10) NULL,
	Auditor nvarchar(10) NULL,
	IsAuditing bit NULL,
	BranchID nvarchar(10) NULL,
	CreateID nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	UpdateID nvarchar(10) NULL,
	UpdateTime smalldatetime NULL,
	BalanceStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_FTJobBalance PRIMARY KEY (FTJobBalanceID)
);
GO

CREATE TABLE Fund (
	FundID nvarchar(10) NOT NULL,
	CoagentID nvarchar(10) NULL,
	BalanceDirectionID nvarchar(10) NULL,
	FundDate smalldatetime NULL,
	BranchBankID nvarchar(10) NULL,
	FundMoneyTypeID nvarchar(10) NULL,
	FundAmount decimal(18, 4) NULL,
	FactAmount decimal(18, 4) NULL,
	BankCommision decimal(18, 4) NULL,
	CommisionBankID nvarchar(10) NULL,
	CommisionMoneyTypeID nvarchar(10) NULL,
	PrePayAmount decimal(18, 4) NULL,
	ExportID nvarchar(10) NULL,
	IsExport bit NULL,
	FundTypeID nvarchar(10) NULL,
	CheckNo nvarchar(30) NULL,
	VoucherNumber nvarchar(20) NULL,
	M1FundAmountRMB decimal(18, 4) NULL,
	M1FundAmountHKD decimal(18, 4) NULL,
	M1FundAmountUSD decimal(18, 4) NULL,
	CreateID nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	JobIDInfo nvarchar(128) NULL,
	IsConfirmed bit NULL,
	ConfirmOp nvarchar(10) NULL,
	ConfirmDate smalldatetime NULL,
	BranchID nvarchar(10) NULL,
	AccountBranchID nvarchar(10) NULL,
	FundStatusID nvarchar(10) NULL,
	TimeStamp timestamp,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_Fund PRIMARY KEY (FundID)
);
GO

CREATE TABLE HelperCode (
	HelperCodeID nvarchar(10) NOT NULL,
	HelperCodeTypeID nvarchar(10) NULL,
	HelperCodeName nvarchar(60) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_HelperCode PRIMARY KEY (HelperCodeID)
);
GO

CREATE TABLE HKEBalance (
	HKEBalanceID nvarchar(10) NOT NULL,
	HKEOrderID nvarchar(20) NULL,
	Seq int NULL,
	BalanceDirectionID nvarchar(10) NULL,
	CoagentID nvarchar(10) NULL,
	HKEFeeTypeID nvarchar(10) NULL,
	MoneyTypeID nvarchar(10) NULL,
	Amount decimal(18, 4) NULL,
	AccountID nvarchar(10) NULL,
	BranchID nvarchar(10) NULL,
	CreateID nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	UpdateID nvarchar(10) NULL,
	UpdateTime smalldatetime NULL,
	TimeStamp timestamp,
	BalanceStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_HKEBalance PRIMARY KEY (HKEBalanceID)
);
GO

CREATE TABLE HKEDispatch (
	HKEDispatchID varchar(20) NOT NULL,
	DispatchTime datetime NULL,
	DispatchOrder varchar(20) NULL,
	BeginPlaceID varchar(10) NULL,
	DeliveryPlaceID varchar(10) NULL,
	HKETruckID varchar(10) NULL,
	HKEDriverName varchar(30) NULL,
	HKEDriverTel varchar(30) NULL,
	UnloadPlace varchar(50) NULL,
	TotalPieces varchar(20) NULL,
	TotalGrossWeight varchar(20) NULL,
	TotalMeasurement varchar(20) NULL,
	HKEDispatchStatusID varchar(10) NULL,
	Creator varchar(10) NULL,
	CreateTime datetime NULL,
	BranchID varchar(10) NULL,
	Updater varchar(10) NULL,
	UpdateTime datetime NULL,
	Memo varchar(128) NULL,
	CONSTRAINT PK_HKEDispatch PRIMARY KEY (HKEDispatchID)
);
GO

CREATE TABLE HKEGoods (
	HKEGoodsID nvarchar(10) NOT NULL,
	HKEOrderID nvarchar(20) NULL,
	HKEDispatchID nvarchar(20) NULL,
	GoodsMarkNo nvarchar(30) NULL,
	GoodsName nvarchar(60) NULL,
	Pieces int NULL,
	OriginalPieces int NULL,
	SourceHKEGoodsID nvarchar(10) NULL,
	GrossWeight float NULL,
	Measurement float NULL,
	GoodsValue float NULL,
	UnitPriceWeightRMB float NULL,
	UnitPriceWeightHKD float NULL,
	UnitPriceMeasurementRMB float NULL,
	UnitPriceMeasurementHKD float NULL,
	HKEGoodsStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_HKEGoods PRIMARY KEY (HKEGoodsID)
);
GO

CREATE TABLE HKEOrder (
	HKEOrderID nvarchar(20) NOT NULL,
	BeginPlaceID nvarchar(10) NULL,
	DeliveryPlaceID nvarchar(10) NULL,
	ConsignDate datetime NULL,
	ShipperID nvarchar(10) NULL,
	ShipperPic nvarchar(50) NULL,
	ShipperTel nvarchar(30) NULL,
	ShipperMobile nvarchar(30) NULL,
	ShipperAddress nvarchar(60) NULL,
	ConsigneeID nvarchar(10) NULL,
	ConsigneePic nvarchar(50) NULL,
	ConsigneeTel nvarchar(30) NULL,
	ConsigneeMobile nvarchar(30) NULL,
	ConsigneeAddress nvarchar(60) NULL,
	HKEPickGoodsModeID nvarchar(10) NULL,
	HKEPayModeID nvarchar(10) NULL,
	HKDExchangeRate decimal(18, 4) NULL,
	IsCash bit NULL,
	HwPapers real NULL,
	DocPapers real NULL,
	HKEOrderStatusID nvarchar(10) NULL,
	SalesID nvarchar(10) NULL,
	BranchID nvarchar(10) NULL,
	Creator nvarchar(10) NULL,
	CreateTime datetime NULL,
	Updater nvarchar(10) NULL,
	UpdateTime datetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_HKEOrder PRIMARY KEY (HKEOrderID)
);
GO

CREATE TABLE HKETruck (
	HKETruckID nvarchar(10) NOT NULL,
	NumberPlate nvarchar(30) NULL,
	DriverName nvarchar(30) NULL,
	DriverTel nvarchar(30) NULL,
	DriverMobile nvarchar(30) NULL,
	DrivingLicence nvarchar(30) NULL,
	BranchID nvarchar(10) NULL,
	Creator nvarchar(10) NULL,
	CreateTime datetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_HKETruck PRIMARY KEY (HKETruckID)
);
GO

CREATE TABLE IDConfig (
	IDConfigID nvarchar(10) NOT NULL,
	IDName nvarchar(20) NULL,
	ConfigContent nvarchar(128) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_IDConfig PRIMARY KEY (IDConfigID)
);
GO

CREATE TABLE Introduce (
	IntroduceID nvarchar(10) NOT NULL,
	ResourcePath nvarchar(128) NULL,
	ResourceDesc nvarchar(128) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_Introduce PRIMARY KEY (IntroduceID)
);
GO

CREATE TABLE Job (
	JobID nvarchar(20) NOT NULL,
	JobCatalogID nvarchar(10) NULL,
	JobModeID nvarchar(10) NULL,
	TransitTypeID nvarchar(10) NULL,
	TransitItemID nvarchar(10) NULL,
	HousePayModeID nvarchar(10) NULL,
	MasterPayModeID nvarchar(10) NULL,
	CustomModeID nvarchar(10) NULL,
	TruckModeID nvarchar(10) NULL,
	TransitModeID nvarchar(10) NULL,
	JobBLTypeID nvarchar(10) NULL,
	JobSourceID nvarchar(10) NULL,
	JobClassifyID nvarchar(10) NULL,
	JobCheckList nvarchar(128) NULL,
	AgentID nvarchar(10) NULL,
	AgentPIC nvarchar(30) NULL,
	AgentTEL nvarchar(30) NULL,
	AgentFAX nvarchar(30) NULL,
	AgentMobile nvarchar(30) NULL,
	AgentEmail nvarchar(30) NULL,
	AgentMsn nvarchar(30) NULL,
	CustomerID nvarchar(10) NULL,
	CustomerPIC nvarchar(30) NULL,
	CustomerTEL nvarchar(30) NULL,
	CustomerFAX nvarchar(30) NULL,
	CustomerMobile nvarchar(30) NULL,
	CustomerEmail nvarchar(30) NULL,
	CustomerMsn nvarchar(30) NULL,
	ShipperID nvarchar(10) NULL,
	ShipperPIC nvarchar(30) NULL,
	ShipperTEL nvarchar(30) NULL,
	ShipperFAX nvarchar(30) NULL,
	ShipperMobile nvarchar(30) NULL,
	ShipperEmail nvarchar(30) NULL,
	ShipperMsn nvarchar(30) NULL,
	ShipperInfo nvarchar(512) NULL,
	ConsigneeID nvarchar(10) NULL,
	ConsigneePIC nvarchar(30) NULL,
	ConsigneeTEL nvarchar(30) NULL,
	ConsigneeFAX nvarchar(30) NULL,
	ConsigneeMobile nvarchar(30) NULL,
	ConsigneeEmail nvarchar(30) NULL,
	ConsigneeMsn nvarchar(30) NULL,
	ConsigneeInfo nvarchar(512) NULL,
	NotifyPartyInfo nvarchar(512) NULL,
	CargoID nvarchar(10) NULL,
	CargoPIC nvarchar(30) NULL,
	CargoTEL nvarchar(30) NULL,
	CargoFAX nvarchar(30) NULL,
	CargoMobile nvarchar(30) NULL,
	CargoEmail nvarchar(30) NULL,
	CargoMsn nvarchar(30) NULL,
	SO nvarchar(256) NULL,
	ClosingDate datetime NULL,
	ETD datetime NULL,
	ETA datetime NULL,
	CarrierID nvarchar(10) NULL,
	CarrierPIC nvarchar(30) NULL,
	CarrierTEL nvarchar(30) NULL,
	CarrierFAX nvarchar(30) NULL,
	CarrierMobile nvarchar(30) NULL,
	CarrierEmail nvarchar(30) NULL,
	CarrierMsn nvarchar(30) NULL,
	VesselID nvarchar(10) NULL,
	VesselName nvarchar(30) NULL,
	ShippingLine nvarchar(30) NULL,
	POL nvarchar(10) NULL,
	POD nvarchar(10) NULL,
	DeliveryPlaceID nvarchar(10) NULL,
	FinalDestination nvarchar(50) NULL,
	AheadTransport nvarchar(128) NULL,
	PlaceOfReceive nvarchar(128) NULL,
	SecondVessel nvarchar(30) NULL,
	SecondShippingLine nvarchar(30) NULL,
	SecondETD datetime NULL,
	SecondETA datetime NULL,
	FreeHoldTime nvarchar(20) NULL,
	FreeContainerTime nvarchar(20) NULL,
	HouseBLNo nvarchar(60) NULL,
	MasterBLNo nvarchar(20) NULL,
	ReferenceNo nvarchar(128) NULL,
	GoodsName nvarchar(128) NULL,
	ShippingMark nvarchar(1024) NULL,
	ComDescribe nvarchar(512) NULL,
	CustomsBrokerID nvarchar(10) NULL,
	CustomsBrokerPIC nvarchar(30) NULL,
	CustomsBrokerTEL nvarchar(30) NULL,
	CustomsBrokerFAX nvarchar(30) NULL,
	CustomsBrokerMobile nvarchar(30) NULL,
	CustomsBrokerEmail nvarchar(30) NULL,
	CustomsBrokerMsn nvarchar(30) NULL,
	ClearanceDate datetime NULL,
	WarehouseID nvarchar(10) NULL,
	WarehousePIC nvarchar(30) NULL,
	WarehouseTEL nvarchar(30) NULL,
	WarehouseFAX nvarchar(30) NULL,
	WarehouseMobile nvarchar(30) NULL,
	WarehouseEmail nvarchar(30) NULL,
	WarehouseMsn nvarchar(30) NULL,
	WarehouseAddress nvarchar(256) NULL,
	WarehouseNo nvarchar(128) NULL,
	WHPickupTime datetime NULL,
	WHEntryTime datetime NULL,
	WHOtherInfo nvarchar(60) NULL,
	WHFee money NULL,
	WHFeeDetail nvarchar(256) NULL,
	Pieces int NULL,
	PackTypeID nvarchar(10) NULL,
	GrossWeight money NULL,
	Measurement money NULL,
	BranchID nvarchar(10) NULL,
	Principal nvarchar(10) NULL,
	SalesID nvarchar(10) NULL,
	SourceID nvarchar(10) NULL,
	ConsolID nvarchar(20) NULL,
	FinishDate datetime NULL,
	ReadyDate datetime NULL,
	ContainerInfo nvarchar(512) NULL,
	ContainerVolume nvarchar(50) NULL,
	GrossProfit money NULL,
	SettleFlagDate datetime NULL,
	IsSettleModified bit NULL,
	JobStatusID nvarchar(10) NULL,
	Creator nvarchar(10) NULL,
	CreateTime datetime NULL,
	UpdateID nvarchar(10) NULL,
	UpdateTime datetime NULL,
	TimeStamp timestamp,
	Memo nvarchar(512) NULL,
	Memo1 nvarchar(512) NULL,
	IsBooking bit NULL,
	IsDoContainer bit NULL,
	IsNofify bit NULL,
	IsDischarged bit NULL,
	IsDoCustom bit NULL,
	IsDoBol bit NULL,
	IsDoFill bit NULL,
	IsTelexRelease bit NULL,
	IsDoBalance bit NULL,
	IsInvoice bit NULL,
	IsAuditing bit NULL,
	CustomsCompany nvarchar(60) NULL,
	CavNumber nvarchar(60) NULL,
	CoPrincipal nvarchar(10) NULL,
	CONSTRAINT PK_Job PRIMARY KEY (JobID)
);
GO

CREATE TABLE JobAgentAcct (
	JobAgentAcctID nvarchar(10) NOT NULL,
	JobID nvarchar(20) NULL,
	CoagentID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_JobAgentAcct PRIMARY KEY (JobAgentAcctID)
);
GO

CREATE TABLE JobAgentAcctBalance (
	JobAgentAcctBalanceID nvarchar(10) NOT NULL,
	JobAgentAcctID nvarchar(10) NULL,
	BalanceDirectionID nvarchar(10) NULL,
	FeeTypeID nvarchar(10) NULL,
	MoneyTypeID nvarchar(10) NULL,
	Amount decimal(18, 4) NULL,
	UnitPrice decimal(18, 4) NULL,
	UnitNumber decimal(18, 4) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_JobAgentAcctBalance PRIMARY KEY (JobAgentAcctBalanceID)
);
GO

CREATE TABLE JobBalance (
	JobBalanceID nvarchar(10) NOT NULL,
	JobID nvarchar(20) NULL,
	ConsolBalanceID nvarchar(10) NULL,
	BalanceDirectionID nvarchar(10) NULL,
	CoagentID nvarchar(10) NULL,
	FeeTypeID nvarchar(10) NULL,
	MoneyTypeID nvarchar(10) NULL,
	Amount decimal(18, 4) NULL,
	UnitPrice decimal(18, 4) NULL,
	UnitNumber decimal(18, 4) NULL,
	AccountID nvarchar(10) NULL,
	BranchID nvarchar(10) NULL,
	CreateID nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	UpdateID nvarchar(10) NULL,
	UpdateTime smalldatetime NULL,
	TimeStamp timestamp,
	BalanceStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_JobBalance PRIMARY KEY (JobBalanceID)
);
GO

CREATE TABLE JobCheckList (
	JobCheckListID nvarchar(10) NOT NULL,
	JobCheckListDisplayName nvarchar(30) NULL,
	DoDesc nvarchar(60) NULL,
	UnDoDesc nvarchar(60) NULL,
	IsPublicDefault bit NULL,
	SN int NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_JobCheckList PRIMARY KEY (JobCheckListID)
);
GO

CREATE TABLE JobCheckListCondition (
	JobCheckListConditionID nvarchar(10) NOT NULL,
	ConditionName nvarchar(30) NULL,
	ConditionExp nvarchar(256) NULL,
	SN int NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_JobCheckListCondition PRIMARY KEY (JobCheckListConditionID)
);
GO

CREATE TABLE JobCheckListDef (
	JobCheckListDefID nvarchar(10) NOT NULL,
	JobCheckListConditionID nvarchar(10) NULL,
	JobCheckListID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_JobCheckListDef PRIMARY KEY (JobCheckListDefID)
);
GO

CREATE TABLE JobCoPrincipal (
	JobCoPrincipalID nvarchar(10) NOT NULL,
	JobID nvarchar(20) NULL,
	CoPrincipalID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_JobCoPrincipal PRIMARY KEY (JobCoPrincipalID)
);
GO

CREATE TABLE JobCustoms (
	JobCustomsID nvarchar(10) NOT NULL,
	JobID nvarchar(20) NULL,
	CustomsFee decimal(18, 4) NULL,
	CustomsFeeDetail nvarchar(512) NULL,
	GoodsName nvarchar(60) NULL,
	Pieces int NULL,
	IsReturnTax nvarchar(30) NULL,
	ReturnTaxAddress nvarchar(60) NULL,
	IsAccept bit NULL,
	IsData bit NULL,
	IsNumber bit NULL,
	IsSubmit bit NULL,
	IsCheck bit NULL,
	IsDischarged bit NULL,
	IsReturnDoc bit NULL,
	IsReturnCustomer bit NULL,
	IsFinishCustoms bit NULL,
	Creator nvarchar(10) NULL,
	CreateTime datetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_JobCustoms PRIMARY KEY (JobCustomsID)
);
GO

CREATE TABLE JobDocTrack (
	JobDocTrackID nvarchar(10) NOT NULL,
	JobID nvarchar(20) NULL,
	JobDocTypeID nvarchar(10) NULL,
	JobDocTitle nvarchar(128) NULL,
	JobDocNo nvarchar(60) NULL,
	Pieces int NULL,
	RecvDate smalldatetime NULL,
	RecvRemark nvarchar(60) NULL,
	RecvHandler nvarchar(30) NULL,
	PostDate smalldatetime NULL,
	PostRemark nvarchar(60) NULL,
	PostHandler nvarchar(30) NULL,
	ReturnDate smalldatetime NULL,
	ReturnRemark nvarchar(60) NULL,
	ReturnHandler nvarchar(30) NULL,
	BackToCustDate smalldatetime NULL,
	BackToCustRemark nvarchar(60) NULL,
	BackToCustHandler nvarchar(30) NULL,
	BranchID nvarchar(10) NULL,
	Creator nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	UpdaterID nvarchar(10) NULL,
	UpdateTime smalldatetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_JobDocTrack PRIMARY KEY (JobDocTrackID)
);
GO

CREATE TABLE JobFeeConfirm (
	JobFeeConfirmID nvarchar(10) NOT NULL,
	JobID nvarchar(20) NULL,
	CoagentID nvarchar(10) NULL,
	JobBalanceID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_JobFeeConfirm PRIMARY KEY (JobFeeConfirmID)
);
GO

CREATE TABLE JobFile (
	JobFileID nvarchar(10) NOT NULL,
	JobID nvarchar(20) NULL,
	OrderFormID nvarchar(20) NULL,
	JobFileCatalogID nvarchar(10) NULL,
	JobFileTypeID nvarchar(10) NULL,
	FileNo nvarchar(20) NULL,
	FileName nvarchar(50) NULL,
	FileDesc nvarchar(60) NULL,
	FileContent text NULL,
	TemplateID nvarchar(10) NULL,
	CoagentInterfaceID nvarchar(10) NULL,
	ExternalNo nvarchar(30) NULL,
	ReturnContent text NULL,
	JobFileStatusTime datetime NULL,
	VerifyCode nvarchar(20) NULL,
	TlxReleaseNo nvarchar(30) NULL,
	ContractNo nvarchar(60) NULL,
	SVVDNo nvarchar(60) NULL,
	Creator nvarchar(10) NULL,
	CreateTime datetime NULL,
	JobFileStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_JobFile PRIMARY KEY (JobFileID)
);
GO

CREATE TABLE JobGoods (
	JobGoodsID nvarchar(10) NOT NULL,
	JobID nvarchar(20) NULL,
	PackTypeID nvarchar(10) NULL,
	ContainerSizeID nvarchar(10) NULL,
	ContainerNumber nvarchar(60) NULL,
	SealNumber nvarchar(60) NULL,
	Piece int NULL,
	GrossWeight decimal(18, 4) NULL,
	Measurement decimal(18, 4) NULL,
	GoodsName nvarchar(60) NULL,
	SO nvarchar(30) NULL,
	JobTruckID nvarchar(10) NULL,
	HouseBLFileID nvarchar(10) NULL,
	MasterBLFileID nvarchar(10) NULL,
	WareHouseInfo nvarchar(60) NULL,
	TruckNumber nvarchar(30) NULL,
	DriverName nvarchar(30) NULL,
	DriverMobile nvarchar(30) NULL,
	StartDate nvarchar(30) NULL,
	EstimateRunTime nvarchar(30) NULL,
	FactArriveDate nvarchar(30) NULL,
	EstimateLeaveDate nvarchar(30) NULL,
	FactLeaveDate nvarchar(30) NULL,
	Memo nvarchar(128) NULL,
	Memo1 nvarchar(128) NULL,
	CONSTRAINT PK_JobGoods PRIMARY KEY (JobGoodsID)
);
GO

CREATE TABLE JobTruck (
	JobTruckID nvarchar(10) NOT NULL,
	JobID nvarchar(20) NULL,
	TruckerID nvarchar(10) NULL,
	TruckerPIC nvarchar(30) NULL,
	TruckerTEL nvarchar(30) NULL,
	TruckerFAX nvarchar(30) NULL,
	TruckerMobile nvarchar(30) NULL,
	TruckerEmail nvarchar(30) NULL,
	TruckerMsn nvarchar(30) NULL,
	IsDriverBook bit NULL,
	TruckingCharge money NULL,
	PickupStackID nvarchar(10) NULL,
	DeliveryStackID nvarchar(10) NULL,
	PickupAddressInfo nvarchar(256) NULL,
	CloseSite nvarchar(60) NULL,
	TransferSite nvarchar(60) NULL,
	TruckFileContent image NULL,
	TemplateID nvarchar(10) NULL,
	IsAccept bit NULL,
	IsDepart bit NULL,
	IsPickupContainer bit NULL,
	IsEntryPort bit NULL,
	IsReturnContainer bit NULL,
	IsFinish bit NULL,
	Creator nvarchar(10) NULL,
	CreateTime datetime NULL,
	JobTruckStatusID nvarchar(10) NULL,
	Memo nvarchar(256) NULL,
	CONSTRAINT PK_JobTruck PRIMARY KEY (JobTruckID)
);
GO

CREATE TABLE JobTruckPickInfo (
	JobTruckPickInfoID nvarchar(10) NOT NULL,
	JobTruckID nvarchar(10) NULL,
	FactoryName nvarchar(128) NULL,
	FactoryAddress nvarchar(128) NULL,
	PickupDate smalldatetime NULL,
	PickupTime nvarchar(20) NULL,
	FactoryContact nvarchar(30) NULL,
	FactoryTel nvarchar(20) NULL,
	FactoryFax nvarchar(20) NULL,
	FactoryMobile nvarchar(20) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_JobTruckPickInfo PRIMARY KEY (JobTruckPickInfoID)
);
GO

CREATE TABLE KBControl (
	KBControlID nvarchar(10) NOT NULL,
	KBItemID nvarchar(10) NULL,
	ControlName nvarchar(30) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_KBControl PRIMARY KEY (KBControlID)
);
GO

CREATE TABLE MoneyType (
	MoneyTypeID nvarchar(10) NOT NULL,
	FSID nvarchar(30) NULL,
	Symbol nvarchar(20) NULL,
	LocaleID int NULL,
	IsSettle bit NULL,
	MoneyTypeCode nvarchar(20) NULL,
	MoneyTypeDefCN nvarchar(60) NULL,
	MoneyTypeDefEN nvarchar(60) NULL,
	MoneyTypeDefBIG nvarchar(60) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_MoneyType PRIMARY KEY (MoneyTypeID)
);
GO

CREATE TABLE Notice (
	NoticeID nvarchar(10) NOT NULL,
	OperatorID nvarchar(10) NULL,
	BranchID nvarchar(10) NULL,
	NoticeTypeID nvarchar(10) NULL,
	Title nvarchar(30) NULL,
	Content nvarchar(1024) NULL,
	Attribute1 nvarchar(30) NULL,
	Attribute2 nvarchar(30) NULL,
	Attribute3 nvarchar(30) NULL,
	Attribute4 nvarchar(30) NULL,
	IsNeedGrand bit NULL,
	Creator nvarchar(10) NULL,
	CreateTime datetime NULL,
	NoticeStatusID nvarchar(10) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_Notice PRIMARY KEY (NoticeID)
);
GO

CREATE TABLE OAStatDaily (
	OAStatDailyID nvarchar(10) NOT NULL,
	StaffID nvarchar(10) NULL,
	CPUProcessorId nvarchar(60) NULL,
	StatDate datetime NULL,
	BeginTime datetime NULL,
	EndTime datetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_OAStatDaily PRIMARY KEY (OAStatDailyID)
);
GO

CREATE TABLE OAStatDailyTarget (
	OAStatDailyTargetID nvarchar(10) NOT NULL,
	OAStatDailyID nvarchar(10) NULL,
	OATargetTypeID nvarchar(10) NULL,
	TargetValue int NULL,
	ActualValue int NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_OAStatDailyTarget PRIMARY KEY (OAStatDailyTargetID)
);
GO

CREATE TABLE ObjectVersion (
	ObjectVersionID nvarchar(10) NOT NULL,
	ObjectName nvarchar(30) NULL,
	ObjectVersion int NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_ObjectVersion PRIMARY KEY (ObjectVersionID)
);
GO

CREATE TABLE OfficialFile (
	OfficialFileID nvarchar(10) NOT NULL,
	OfficialFileTypeID nvarchar(10) NULL,
	FileDesc nvarchar(256) NULL,
	FileName nvarchar(120) NULL,
	FileNo nvarchar(20) NULL,
	FileContent image NULL,
	Creator nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_OfficialFile PRIMARY KEY (OfficialFileID)
);
GO

CREATE TABLE Operator (
	OperatorID nvarchar(10) NOT NULL,
	BranchID nvarchar(10) NULL,
	FSID nvarchar(30) NULL,
	OperatorTypeID nvarchar(10) NULL,
	IsOP bit NULL,
	IsSales bit NULL,
	CoagentID nvarchar(10) NULL,
	PasswdHash nvarchar(128) NULL,
	PasswdSalt nvarchar(128) NULL,
	OperatorName nvarchar(20) NULL,
	OperatorNameEN nvarchar(20) NULL,
	Phone nvarchar(30) NULL,
	Fax nvarchar(30) NULL,
	Mobile nvarchar(30) NULL,
	EMail nvarchar(30) NULL,
	Msn nvarchar(30) NULL,
	EffTime datetime NULL,
	ExpTime datetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_Operator PRIMARY KEY (OperatorID)
);
GO

CREATE TABLE OperatorDefaultWindow (
	OperatorDefaultWindowID varchar(10) NOT NULL,
	OperatorID varchar(10) NULL,
	SecuObjID varchar(10) NULL,
	Memo varchar(128) NULL,
	CONSTRAINT PK_OperatorDefaultWindow PRIMARY KEY (OperatorDefaultWindowID)
);
GO

CREATE TABLE OperatorRole (
	OperatorRoleID varchar(10) NOT NULL,
	OperatorID varchar(10) NULL,
	RoleID varchar(10) NULL,
	Memo varchar(60) NULL,
	CONSTRAINT PK_OperatorRole PRIMARY KEY (OperatorRoleID)
);
GO

CREATE TABLE OrderForm (
	OrderFormID nvarchar(20) NOT NULL,
	EBookingID nvarchar(10) NULL,
	JobModeID nvarchar(10) NULL,
	TransitTypeID nvarchar(10) NULL,
	HousePayModeID nvarchar(10) NULL,
	MasterPayModeID nvarchar(10) NULL,
	CustomModeID nvarchar(10) NULL,
	TruckModeID nvarchar(10) NULL,
	TransitModeID nvarchar(10) NULL,
	TransitItemID nvarchar(10) NULL,
	JobBLTypeID nvarchar(10) NULL,
	CustomerID nvarchar(10) NULL,
	CustomerPIC nvarchar(30) NULL,
	CustomerTEL nvarchar(30) NULL,
	CustomerFAX nvarchar(30) NULL,
	CustomerMobile nvarchar(30) NULL,
	CustomerEmail nvarchar(30) NULL,
	CustomerMsn nvarchar(30) NULL,
	ShipperInfo nvarchar(512) NULL,
	ConsigneeInfo nvarchar(512) NULL,
	NotifyPartyInfo nvarchar(512) NULL,
	ShippingMark nvarchar(1024) NULL,
	ComDescribe nvarchar(512) NULL,
	POL nvarchar(10) NULL,
	POD nvarchar(10) NULL,
	ContainerSizeID1 nvarchar(10) NULL,
	ContainerNumber1 int NULL,
	ContainerSizeID2 nvarchar(10) NULL,
	ContainerNumber2 int NULL,
	ContainerSzieID3 nvarchar(10) NULL,
	ContainerNumber3 int NULL,
	ContainerVolume nvarchar(128) NULL,
	Pieces int NULL,
	PackTypeID nvarchar(10) NULL,
	GrossWeight decimal(18, 4) NULL,
	Measurement decimal(18, 4) NULL,
	CargoID nvarchar(10) NULL,
	CargoPIC nvarchar(30) NULL,
	CargoTEL nvarchar(30) NULL,
	CargoFAX nvarchar(30) NULL,
	CargoMobile nvarchar(30) NULL,
	CargoEmail nvarchar(30) NULL,
	CargoMsn nvarchar(30) NULL,
	SO nvarchar(30) NULL,
	ReferenceNo nvarchar(128) NULL,
	GoodsName nvarchar(128) NULL,
	ClosingDate datetime NULL,
	CarrierID nvarchar(10) NULL,
	CarrierPIC nvarchar(30) NULL,
	CarrierTEL nvarchar(30) NULL,
	CarrierFAX nvarchar(30) NULL,
	CarrierMobile nvarchar(30) NULL,
	CarrierEmail nvarchar(30) NULL,
	CarrierMsn nvarchar(30) NULL,
	ClosingPlace nvarchar(128) NULL,
	LdgPlace nvarchar(128) NULL,
	ApplyAudit nvarchar(10) NULL,
	AuditResultID nvarchar(10) NULL,
	Principal nvarchar(10) NULL,
	ETA datetime NULL,
	ETD datetime NULL,
	AuditID nvarchar(10) NULL,
	AuditTime datetime NULL,
	BranchID nvarchar(10) NULL,
	SalesID nvarchar(10) NULL,
	CoSalesID nvarchar(10) NULL,
	CreateID nvarchar(10) NULL,
	CreateTime datetime NULL,
	OrderFormStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	Memo1 nvarchar(512) NULL,
	CONSTRAINT PK_OrderForm PRIMARY KEY (OrderFormID)
);
GO

CREATE TABLE OrderFormBalance (
	OrderFormBalanceID nvarchar(10) NOT NULL,
	OrderFormID nvarchar(20) NULL,
	Seq int NULL,
	BalanceDirectionID nvarchar(10) NULL,
	CoagentID nvarchar(10) NULL,
	FeeTypeID nvarchar(10) NULL,
	MoneyTypeID nvarchar(10) NULL,
	Amount decimal(18, 4) NULL,
	UnitPrice decimal(18, 4) NULL,
	UnitNumber decimal(18, 4) NULL,
	AccountID nvarchar(10) NULL,
	BranchID nvarchar(10) NULL,
	CreateID nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	UpdateID nvarchar(10) NULL,
	UpdateTime smalldatetime NULL,
	TimeStamp timestamp,
	BalanceStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_OrderFormBalance PRIMARY KEY (OrderFormBalanceID)
);
GO

CREATE TABLE OrderFormPickInfo (
	OrderFormPickInfoID nvarchar(10) NOT NULL,
	OrderFormID nvarchar(20) NULL,
	FactoryName nvarchar(128) NULL,
	FactoryAddress nvarchar(128) NULL,
	PickupDate smalldatetime NULL,
	PickupTime nvarchar(20) NULL,
	FactoryContact nvarchar(30) NULL,
	FactoryTel nvarchar(20) NULL,
	FactoryFax nvarchar(20) NULL,
	FactoryMobile nvarchar(20) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_OrderFormPickInfo PRIMARY KEY (OrderFormPickInfoID)
);
GO

CREATE TABLE Port (
	PortID nvarchar(10) NOT NULL,
	CountryID nvarchar(10) NULL,
	PortName nvarchar(128) NULL,
	IsBase bit NULL,
	RegionID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_Port PRIMARY KEY (PortID)
);
GO

CREATE TABLE ReadFlag (
	ReadFlagID nvarchar(10) NOT NULL,
	FormName nvarchar(60) NULL,
	OperatorID nvarchar(10) NULL,
	BillID nvarchar(20) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_ReadFlag PRIMARY KEY (ReadFlagID)
);
GO

CREATE TABLE RemindItem (
	RemindItemID nvarchar(10) NOT NULL,
	OrderFormID nvarchar(20) NULL,
	JobID nvarchar(20) NULL,
	RemindItemTypeID nvarchar(10) NULL,
	RemindItemValue nvarchar(60) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_RemindItem PRIMARY KEY (RemindItemID)
);
GO

CREATE TABLE Role (
	RoleID nvarchar(10) NOT NULL,
	RoleNameCN nvarchar(60) NULL,
	RoleNameEN nvarchar(60) NULL,
	RoleNameBIG nvarchar(60) NULL,
	RoleDesc nvarchar(128) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_Role PRIMARY KEY (RoleID)
);
GO

CREATE TABLE RoleDef (
	RoleDefID nvarchar(10) NOT NULL,
	RoleID nvarchar(10) NULL,
	SecuObjID nvarchar(10) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_RoleDef PRIMARY KEY (RoleDefID)
);
GO

CREATE TABLE SAddOnFee (
	SAddOnFeeID nvarchar(10) NOT NULL,
	PortID nvarchar(10) NULL,
	LineID nvarchar(10) NULL,
	ContainerSizeID nvarchar(10) NULL,
	FeeTypeID nvarchar(10) NULL,
	MoneyTypeID nvarchar(10) NULL,
	AddOnFee decimal(18, 4) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SAddOnFee PRIMARY KEY (SAddOnFeeID)
);
GO

CREATE TABLE SClue (
	SClueID nvarchar(10) NOT NULL,
	SResouceID nvarchar(10) NULL,
	CustomerName nvarchar(128) NULL,
	SAreaID nvarchar(10) NULL,
	CluePrincipal nvarchar(30) NULL,
	CustomerTel nvarchar(30) NULL,
	CustomerFax nvarchar(30) NULL,
	CustomerWebSite nvarchar(30) NULL,
	CustomerDesc nvarchar(512) NULL,
	GoodsDesc nvarchar(128) NULL,
	CarrierDesc nvarchar(128) NULL,
	RegionDesc nvarchar(128) NULL,
	PODDesc nvarchar(128) NULL,
	POLDesc nvarchar(128) NULL,
	TransitItemDesc nvarchar(128) NULL,
	OtherDesc nvarchar(128) NULL,
	SaleID nvarchar(10) NULL,
	IsPublic bit NULL,
	BranchID nvarchar(10) NULL,
	CreateID nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	SClueStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SClue PRIMARY KEY (SClueID)
);
GO

CREATE TABLE SCustomer (
	SCustomerID nchar(10) NOT NULL,
	SAreaID nchar(10) NULL,
	SCustomerTypeID nchar(10) NULL,
	SCustomerStageID nchar(10) NULL,
	SLevelTypeID nchar(10) NULL,
	SCustomerShort nchar(60) NULL,
	SCustomerName nchar(128) NULL,
	SCustomerNameEN nvarchar(50) NULL,
	SCustomerPrincipal nchar(30) NULL,
	PrincipalJob nchar(30) NULL,
	PrincipalDesc nchar(128) NULL,
	SCustomerWebSite nchar(30) NULL,
	SCustomerAddress nchar(30) NULL,
	SCustomerPost nchar(30) NULL,
	SCustomerDesc nchar(256) NULL,
	SCustomerContact nchar(30) NULL,
	SCustomerTel nchar(30) NULL,
	SCustomerFax nchar(30) NULL,
	SCustomerEmail nchar(30) NULL,
	GoodsDesc nchar(128) NULL,
	POLDesc nchar(128) NULL,
	PODDesc nchar(128) NULL,
	RegionDesc nchar(128) NULL,
	CarrierDesc nchar(128) NULL,
	TransitItemDesc nchar(128) NULL,
	OtherDesc nchar(128) NULL,
	CoagentID nchar(10) NULL,
	AgentID nchar(10) NULL,
	SaleID nchar(10) NULL,
	SNextCallTime datetime NULL,
	SLastCallTime datetime NULL,
	BranchID nchar(10) NULL,
	CreateID nchar(10) NULL,
	CreateTime datetime NULL,
	SCustomerStatusID nchar(10) NULL,
	Memo nchar(128) NULL,
	CONSTRAINT PK_SCustomer PRIMARY KEY (SCustomerID)
);
GO

CREATE TABLE SCustomerContact (
	SCustomerContactID nvarchar(10) NOT NULL,
	SCustomerID nvarchar(10) NULL,
	IsDefault bit NULL,
	FuncDesc nvarchar(20) NULL,
	ContactName nvarchar(20) NULL,
	ContactPhone nvarchar(30) NULL,
	ContactMobile nvarchar(30) NULL,
	ContactFax nvarchar(30) NULL,
	ContactEmail nvarchar(30) NULL,
	ContactMSN nvarchar(30) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SCustomerContact PRIMARY KEY (SCustomerContactID)
);
GO

CREATE TABLE SecuObj (
	SecuObjID nvarchar(10) NOT NULL,
	BusiTypeID nvarchar(10) NULL,
	SecuObjCatalogID nvarchar(20) NULL,
	SecuObjType nvarchar(20) NULL,
	ParentID nvarchar(20) NULL,
	SecuObjKey nvarchar(30) NULL,
	SecuObjNameCN nvarchar(60) NULL,
	IsUsed bit NULL,
	SecuObjNameEN nvarchar(60) NULL,
	SecuObjNameBIG nvarchar(60) NULL,
	SecuObjDesc nvarchar(60) NULL,
	Attribute1 nvarchar(512) NULL,
	Attribute2 nvarchar(512) NULL,
	Attribute3 nvarchar(512) NULL,
	Attribute4 nvarchar(512) NULL,
	Attribute5 nvarchar(512) NULL,
	IsFirstInGroupOfToolBar bit NULL,
	IsFirstInGroup bit NULL,
	IsInToolBar bit NULL,
	ShortCut nvarchar(20) NULL,
	DllName nvarchar(128) NULL,
	ModuleName nvarchar(128) NULL,
	SN int NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SecuObj PRIMARY KEY (SecuObjID)
);
GO

CREATE TABLE Seq (
	SeqNr int NOT NULL,
	ObjectID nvarchar(20) NULL,
	ObjectParm1 nvarchar(20) NULL,
	ObjectParm2 nvarchar(20) NULL,
	ObjectParm3 nvarchar(20) NULL,
	CurrentValue bigint NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_Seq PRIMARY KEY (SeqNr)
);
GO

CREATE TABLE Session (
	SessionID nvarchar(20) NOT NULL,
	OperatorID nvarchar(10) NULL,
	SessionGuid nvarchar(128) NULL,
	CPUProcessorId nvarchar(60) NULL,
	HostName nvarchar(30) NULL,
	ClientIP nvarchar(40) NULL,
	ClientVersion nvarchar(20) NULL,
	LoginTime smalldatetime NULL,
	logoutTime smalldatetime NULL,
	LastAccessTime smalldatetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_Session PRIMARY KEY (SessionID)
);
GO

CREATE TABLE SFreightApply (
	SFreightApplyID nvarchar(10) NOT NULL,
	SFreightIssueID nvarchar(10) NULL,
	SCustomerID nvarchar(10) NULL,
	GoodsName nvarchar(60) NULL,
	ReadyDate nvarchar(60) NULL,
	RegionID nvarchar(10) NULL,
	ApplyContent nvarchar(1024) NULL,
	MarketingID nvarchar(10) NULL,
	SalesID nvarchar(10) NULL,
	Creator nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	UpdateID nvarchar(10) NULL,
	UpdateTime smalldatetime NULL,
	IsReplyed bit NULL,
	IsClosed bit NULL,
	SFreightApplyStatusID nvarchar(10) NULL,
	SFreightApplyStatusDate smalldatetime NULL,
	SFreightApplyStatusDesc nvarchar(60) NULL,
	SFreightApplySatisfactionLevelID nvarchar(10) NULL,
	SatisfactionLevelDesc nvarchar(30) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SFreightApply PRIMARY KEY (SFreightApplyID)
);
GO

CREATE TABLE SFreightApplyContent (
	SFreightApplyContentID nvarchar(10) NOT NULL,
	SFreightApplyID nvarchar(10) NULL,
	SFreightApplyContent nvarchar(1024) NULL,
	Creator nvarchar(10) NULL,
	CreateTime datetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SFreightApplyContent PRIMARY KEY (SFreightApplyContentID)
);
GO

CREATE TABLE SFreightApplyDetail (
	SFreightApplyDetailID nvarchar(10) NOT NULL,
	SFreightApplyID nvarchar(10) NULL,
	POL nvarchar(10) NULL,
	POD nvarchar(10) NULL,
	ContainerVolume nvarchar(60) NULL,
	ExpectedCarrierID nvarchar(10) NULL,
	ExpectedPrice nvarchar(30) NULL,
	CarrierID nvarchar(10) NULL,
	Freight20 nvarchar(30) NULL,
	Freight40 nvarchar(30) NULL,
	Freight40HQ nvarchar(30) NULL,
	FreightOther nvarchar(30) NULL,
	AddonFee nvarchar(60) NULL,
	ClosingDate nvarchar(60) NULL,
	DeliveryDate nvarchar(60) NULL,
	TransitTime nvarchar(60) NULL,
	ExpDate datetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SFreightApplyDetail PRIMARY KEY (SFreightApplyDetailID)
);
GO

CREATE TABLE SFreightIssue (
	SFreightIssueID nvarchar(10) NOT NULL,
	POL nvarchar(10) NULL,
	POD nvarchar(10) NULL,
	RegionID nvarchar(10) NULL,
	Freight20 nvarchar(30) NULL,
	Freight40 nvarchar(30) NULL,
	Freight40HQ nvarchar(30) NULL,
	FreightOther nvarchar(30) NULL,
	AddonFee nvarchar(60) NULL,
	CarrierID nvarchar(10) NULL,
	ExpDate datetime NULL,
	ClosingDate nvarchar(60) NULL,
	DeliveryDate nvarchar(60) NULL,
	TransitTime nvarchar(60) NULL,
	Remark nvarchar(128) NULL,
	ReplyContent nvarchar(1024) NULL,
	MarketingID nvarchar(10) NULL,
	Creator nvarchar(10) NULL,
	CreateTime datetime NULL,
	UpdateID nvarchar(10) NULL,
	UpdateTime datetime NULL,
	SFreightIssueStautsID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SFreightIssue PRIMARY KEY (SFreightIssueID)
);
GO

CREATE TABLE SMission (
	SMissionID nvarchar(10) NOT NULL,
	SAnalysisContentID nvarchar(10) NULL,
	SMissionDEC nvarchar(128) NULL,
	SaleID nvarchar(10) NULL,
	Amount int NULL,
	BeginTime datetime NULL,
	EndTime datetime NULL,
	TotalAmount int NULL,
	SMissionStatusID nvarchar(10) NULL,
	SResultDEC nvarchar(128) NULL,
	OperatorID nvarchar(10) NULL,
	CreateTime datetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SMission PRIMARY KEY (SMissionID)
);
GO

CREATE TABLE SOpportunity (
	SOpportunityID nvarchar(10) NOT NULL,
	SCustomerID nvarchar(10) NULL,
	OpportunityDesc nvarchar(128) NULL,
	ContactInterval int NULL,
	NextCallTime datetime NULL,
	POL nvarchar(10) NULL,
	POD nvarchar(10) NULL,
	ContainerSizeID1 nvarchar(10) NULL,
	ContainerSizeID2 nvarchar(10) NULL,
	ContainerSizeID3 nvarchar(10) NULL,
	ContainerNumber1 int NULL,
	ContainerNumber2 int NULL,
	ContainerNumber3 int NULL,
	ContainerVolume nvarchar(60) NULL,
	ContainerT bit NULL,
	EstTransitTime datetime NULL,
	EstProfit bit NULL,
	SOpportunityResultID nvarchar(10) NULL,
	ReasonAnalysis nvarchar(128) NULL,
	SaleID nvarchar(10) NULL,
	BranchID nvarchar(10) NULL,
	CreateID nvarchar(10) NULL,
	CreateTime datetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SOpportunity PRIMARY KEY (SOpportunityID)
);
GO

CREATE TABLE SRateSea (
	SRateSeaID nvarchar(10) NOT NULL,
	SContractID nvarchar(10) NULL,
	CarrierID nvarchar(10) NULL,
	CarrierPIC nvarchar(30) NULL,
	CarrierTEL nvarchar(30) NULL,
	CarrierFAX nvarchar(30) NULL,
	CarrierMobile nvarchar(30) NULL,
	CarrierEmail nvarchar(30) NULL,
	CarrierMsn nvarchar(30) NULL,
	CargoID nvarchar(10) NULL,
	CargoPIC nvarchar(30) NULL,
	CargoTEL nvarchar(30) NULL,
	CargoFAX nvarchar(30) NULL,
	CargoMobile nvarchar(30) NULL,
	CargoEmail nvarchar(30) NULL,
	CargoMsn nvarchar(30) NULL,
	RegionID nvarchar(10) NULL,
	POL nvarchar(10) NULL,
	POD nvarchar(10) NULL,
	TransferPort nvarchar(10) NULL,
	SRateLevelID nvarchar(10) NULL,
	SellDesc nvarchar(128) NULL,
	DeliveryWeek nvarchar(50) NULL,
	ClosingWeek nvarchar(50) NULL,
	EffDate smalldatetime NULL,
	ExpDate smalldatetime NULL,
	TransitTime nvarchar(50) NULL,
	IsAuditing bit NULL,
	AuditID nvarchar(10) NULL,
	AuditTime smalldatetime NULL,
	BranchID nvarchar(10) NULL,
	CreateID nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	UpdateID nvarchar(10) NULL,
	UpdateTime smalldatetime NULL,
	SRateStatusID nvarchar(10) NULL,
	Memo nvarchar(1024) NULL,
	CONSTRAINT PK_SRateSea PRIMARY KEY (SRateSeaID)
);
GO

CREATE TABLE SRateSeaDetail (
	SRateSeaDetailID nvarchar(10) NOT NULL,
	SRateSeaID nvarchar(10) NULL,
	ContainerSizeID nvarchar(10) NULL,
	MoneyTypeID nvarchar(10) NULL,
	Price money NULL,
	PriceDesc nvarchar(60) NULL,
	Profit money NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SRateSeaDetail PRIMARY KEY (SRateSeaDetailID)
);
GO

CREATE TABLE SResource (
	SResourceID nvarchar(50) NOT NULL,
	SResourceName nvarchar(50) NULL,
	SResourceTypeID nvarchar(10) NULL,
	STradeID nvarchar(10) NULL,
	SAreaID nvarchar(10) NULL,
	CreateID nvarchar(10) NULL,
	CreateTime datetime NULL,
	BranchID nvarchar(10) NULL,
	WebSite nvarchar(128) NULL,
	SResourceDESC nvarchar(128) NULL,
	SResourceStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SResource PRIMARY KEY (SResourceID)
);
GO

CREATE TABLE SRO (
	SROID nvarchar(10) NOT NULL,
	RODesc nvarchar(128) NULL,
	ReferenceNO nvarchar(20) NULL,
	SCustomerID nvarchar(10) NULL,
	SCustomerPIC nvarchar(20) NULL,
	SCustomerTEL nvarchar(30) NULL,
	SCustomerFAX nvarchar(30) NULL,
	SCustomerMobile nvarchar(30) NULL,
	SCustomerEmail nvarchar(30) NULL,
	SCustomerMSN nvarchar(30) NULL,
	ShipperID nvarchar(10) NULL,
	ShipperPIC nvarchar(20) NULL,
	ShipperTEL nvarchar(30) NULL,
	ShipperFAX nvarchar(30) NULL,
	ShipperMobile nvarchar(30) NULL,
	ShipperEmail nvarchar(30) NULL,
	ShipperMSN nvarchar(30) NULL,
	ConsigneeID nvarchar(10) NULL,
	ConsigneePIC nvarchar(20) NULL,
	ConsigneeTEL nvarchar(30) NULL,
	ConsigneeFAX nvarchar(30) NULL,
	ConsigneeMobile nvarchar(30) NULL,
	ConsigneeEmail nvarchar(30) NULL,
	ConsigneeMSN nvarchar(30) NULL,
	GoodsDesc nvarchar(30) NULL,
	TransitModeID nvarchar(10) NULL,
	GoodsWeight decimal(18, 4) NULL,
	GoodsMeasurement decimal(18, 4) NULL,
	ContainerSizeID1 nvarchar(10) NULL,
	ContainerNumber1 int NULL,
	ContainerSizeID2 nvarchar(10) NULL,
	ContainerNumber2 int NULL,
	ContainerSizeID3 nvarchar(10) NULL,
	ContainerNumber3 int NULL,
	CarrierID nvarchar(10) NULL,
	CarrierPIC nvarchar(20) NULL,
	CarrierTEL nvarchar(30) NULL,
	CarrierFAX nvarchar(30) NULL,
	CarrierMobile nvarchar(30) NULL,
	CarrierEmail nvarchar(30) NULL,
	CarrierMsn nvarchar(30) NULL,
	POL nvarchar(10) NULL,
	POD nvarchar(10) NULL,
	ReadyDate smalldatetime NULL,
	ClosingDate smalldatetime NULL,
	ETD smalldatetime NULL,
	ETA smalldatetime NULL,
	ContactInterval decimal(18, 4) NULL,
	NextContactDate smalldatetime NULL,
	Principal nvarchar(10) NULL,
	CoPrincipal nvarchar(10) NULL,
	BranchID nvarchar(10) NULL,
	CreateID nvarchar(10) NULL,
	CreateTime smalldatetime NULL,
	SROStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SRO PRIMARY KEY (SROID)
);
GO

CREATE TABLE SROLog (
	SROLogID nvarchar(10) NOT NULL,
	SROID nvarchar(10) NULL,
	IsPublic bit NULL,
	OperateContent nvarchar(512) NULL,
	IsRead bit NULL,
	ReadTime datetime NULL,
	OperatorID nvarchar(20) NULL,
	OperateTime datetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SROLog PRIMARY KEY (SROLogID)
);
GO

CREATE TABLE Stack (
	StackID nvarchar(10) NOT NULL,
	BranchID nvarchar(10) NULL,
	StackName nvarchar(60) NULL,
	StackAddress nvarchar(128) NULL,
	StackPIC nvarchar(30) NULL,
	StackTel nvarchar(30) NULL,
	StackFax nvarchar(30) NULL,
	StackMobile nvarchar(30) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_Stack PRIMARY KEY (StackID)
);
GO

CREATE TABLE SysParm (
	SysParmID nvarchar(20) NOT NULL,
	SysParmValue nvarchar(512) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_SysParm PRIMARY KEY (SysParmID)
);
GO

CREATE TABLE TaxInvoice (
	TaxInvoiceID nvarchar(10) NOT NULL,
	CoagentID nvarchar(10) NULL,
	TaxInvoiceTypeID nvarchar(10) NULL,
	AccountMoneyTypeID nvarchar(10) NULL,
	AccountAmount money NULL,
	MoneyTypeID nvarchar(10) NULL,
	Amount money NULL,
	DisplayMode nvarchar(10) NULL,
	NoMode nvarchar(10) NULL,
	IsDisplayUnitPrice bit NULL,
	IsDisplayOriginal bit NULL,
	BranchBankID nvarchar(10) NULL,
	TaxInvoiceNo nvarchar(60) NULL,
	Payer nvarchar(60) NULL,
	TemplateID nvarchar(10) NULL,
	FileContent text NULL,
	JobIDInfo nvarchar(128) NULL,
	InvoiceNoInfo nvarchar(128) NULL,
	BranchID nvarchar(10) NULL,
	IssuedDate datetime NULL,
	Creator nvarchar(10) NULL,
	CreateTime datetime NULL,
	TaxInvoiceStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_TaxInvoice PRIMARY KEY (TaxInvoiceID)
);
GO

CREATE TABLE TaxInvoiceAccount (
	TaxInvoiceAccountID nvarchar(10) NOT NULL,
	TaxInvoiceID nvarchar(10) NULL,
	AccountID nvarchar(10) NULL,
	Memo nvarchar(60) NULL,
	CONSTRAINT PK_TaxInvoiceAccount PRIMARY KEY (TaxInvoiceAccountID)
);
GO

CREATE TABLE TaxInvoiceJobBalance (
	TaxInvoiceJobBalanceID nvarchar(10) NOT NULL,
	TaxInvoiceID nvarchar(10) NULL,
	JobBalanceID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_TaxInvoiceJobBalance PRIMARY KEY (TaxInvoiceJobBalanceID)
);
GO

CREATE TABLE Template (
	TemplateID nvarchar(10) NOT NULL,
	TemplateTypeID nvarchar(10) NULL,
	SecuObjID nvarchar(10) NULL,
	IsDefault bit NULL,
	CoagentID nvarchar(10) NULL,
	TemplateDesc nvarchar(128) NULL,
	TemplateContent image NULL,
	VersionNumber int NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_Template PRIMARY KEY (TemplateID)
);
GO

CREATE TABLE TemplateScript (
	TemplateScriptID nvarchar(10) NOT NULL,
	TemplateScriptTypeID nvarchar(10) NULL,
	TemplateScriptName nvarchar(60) NULL,
	TemplateScriptDesc nvarchar(128) NULL,
	Script nvarchar(1024) NULL,
	SqlSPName nvarchar(60) NULL,
	ScriptFileName nvarchar(60) NULL,
	TargetFileName nvarchar(60) NULL,
	Attribute1 nvarchar(30) NULL,
	Attribute2 nvarchar(30) NULL,
	Attribute3 nvarchar(30) NULL,
	IsDefault bit NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_TemplateScript PRIMARY KEY (TemplateScriptID)
);
GO

CREATE TABLE TemplateType (
	TemplateTypeID char(10) NOT NULL,
	TemplateCatalogID char(10) NULL,
	TemplateTypeName char(60) NULL,
	TemplateTypeFile char(60) NULL,
	DataSetClass char(60) NULL,
	Memo char(128) NULL,
	CONSTRAINT PK_TemplateType PRIMARY KEY (TemplateTypeID)
);
GO

CREATE TABLE TextTemplate (
	TextTemplateID char(30) NOT NULL,
	TextTemplateName char(60) NULL,
	KeywordDesc char(2048) NULL,
	TextTemplateDesc char(2048) NULL,
	Memo char(128) NULL,
	CONSTRAINT PK_TextTemplate PRIMARY KEY (TextTemplateID)
);
GO

CREATE TABLE TJob (
	TJobID nvarchar(20) NOT NULL,
	TJobModeID nvarchar(10) NULL,
	TJobTypeID nvarchar(10) NULL,
	TTruckSourceID nvarchar(10) NULL,
	CustomerID nvarchar(10) NULL,
	CustomerPIC nvarchar(30) NULL,
	CustomerTEL nvarchar(30) NULL,
	CustomerFAX nvarchar(30) NULL,
	CustomerMobile nvarchar(30) NULL,
	GoodsName nvarchar(50) NULL,
	BLNo nvarchar(30) NULL,
	TTransitTypeID nvarchar(10) NULL,
	PickupStackID1 nvarchar(10) NULL,
	DeliveryStackID1 nvarchar(10) NULL,
	TRegion1 nvarchar(30) NULL,
	Address1 nvarchar(50) NULL,
	ContainerNumber1 nvarchar(30) NULL,
	SealNumber1 nvarchar(30) NULL,
	PickupStackID2 nvarchar(10) NULL,
	DeliveryStackID2 nvarchar(10) NULL,
	TRegion2 nvarchar(30) NULL,
	Address2 nvarchar(50) NULL,
	ContainerNumber2 nvarchar(30) NULL,
	SealNumber2 nvarchar(30) NULL,
	DispatchTime datetime NULL,
	TTruckID nvarchar(10) NULL,
	DriverID nvarchar(10) NULL,
	DispatchFileMemo nvarchar(128) NULL,
	SettleFlagDate datetime NULL,
	TJobStatusID nvarchar(10) NULL,
	BranchID nvarchar(10) NULL,
	Principal nvarchar(10) NULL,
	Creator nvarchar(10) NULL,
	CreateTime datetime NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_TJob PRIMARY KEY (TJobID)
);
GO

CREATE TABLE TJobBalance (
	TJobBalanceID nvarchar(10) NOT NULL,
	TJobID nvarchar(20) NULL,
	BalanceDirectionID nvarchar(10) NULL,
	CoagentID nvarchar(10) NULL,
	TFeeTypeID nvarchar(10) NULL,
	MoneyTypeID nvarchar(10) NULL,
	Amount decimal(18, 4) NULL,
	AccountID nvarchar(10) NULL,
	BranchID nvarchar(10) NULL,
	CreateID nvarchar(10) NULL,
	CreateTime datetime NULL,
	UpdateID nvarchar(10) NULL,
	UpdateTime datetime NULL,
	BalanceStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_TJobBalance PRIMARY KEY (TJobBalanceID)
);
GO

CREATE TABLE TTruck (
	TTruckID varchar(10) NOT NULL,
	TTruckNumber varchar(30) NULL,
	EngineNumber varchar(30) NULL,
	TTruckDec varchar(60) NULL,
	DefaultDriverID varchar(10) NULL,
	CreateTime datetime NULL,
	Creator varchar(10) NULL,
	BranchID varchar(10) NULL,
	TTruckStatusID varchar(10) NULL,
	Memo varchar(128) NULL,
	CONSTRAINT PK_TTruck PRIMARY KEY (TTruckID)
);
GO

CREATE TABLE TTruckSource (
	TTruckSourceID nvarchar(10) NOT NULL,
	TJobModeID nvarchar(10) NULL,
	TJobTypeID nvarchar(10) NULL,
	BookingTime datetime NULL,
	CustomerID nvarchar(10) NULL,
	CustomerPIC nvarchar(30) NULL,
	CustomerTEL nvarchar(30) NULL,
	CustomerFAX nvarchar(30) NULL,
	CustomerMobile nvarchar(30) NULL,
	BLNo nvarchar(30) NULL,
	GoodsName nvarchar(50) NULL,
	Container20Number int NULL,
	Container40Number int NULL,
	PickupStackID nvarchar(10) NULL,
	DeliveryStackID nvarchar(10) NULL,
	TRegionID nvarchar(10) NULL,
	Address nvarchar(60) NULL,
	TTruckSourceStatusID nvarchar(10) NULL,
	BranchID nvarchar(10) NULL,
	CreateTime datetime NULL,
	Creator nvarchar(10) NULL,
	Memo nvarchar(128) NULL,
	CONSTRAINT PK_TTruckSource PRIMARY KEY (TTruckSourceID)
);
GO

CREATE TABLE VoucherKIS (
	FDate datetime NULL,
	FPeriod smallint NOT NULL,
	FGroup nvarchar(4) NOT NULL,
	FNum smallint NOT NULL,
	FEntryID smallint NOT NULL,
	FExp nvarchar(60) NULL,
	FAcctID nvarchar(15) NULL,
	FClsName1 nvarchar(20) NULL,
	FObjID1 nvarchar(20) NULL,
	FObjName1 nvarchar(40) NULL,
	FClsName2 nvarchar(20) NULL,
	FObjID2 nvarchar(20) NULL,
	FObjName2 nvarchar(40) NULL,
	FClsName3 nvarchar(20) NULL,
	FObjID3 nvarchar(20) NULL,
	FObjName3 nvarchar(40) NULL,
	FClsName4 nvarchar(20) NULL,
	FObjID4 nvarchar(20) NULL,
	FObjName4 nvarchar(40) NULL,
	FTransID nvarchar(20) NULL,
	FCyID nvarchar(3) NULL,
	FExchRate float NULL,
	FDC nvarchar(1) NULL,
	FFCyAmt float NULL,
	FQty float NULL,
	FPrice float NULL,
	FDebit float NULL,
	FCredit float NULL,
	FSettlcode nvarchar(8) NULL,
	FSettleno nvarchar(8) NULL,
	FPrepare nvarchar(20) NULL,
	FPay nvarchar(8) NULL,
	FCash nvarchar(8) NULL,
	FPoster nvarchar(20) NULL,
	FChecker nvarchar(20) NULL,
	FAttchment float NULL,
	FPosted bit NULL,
	FModule nvarchar(4) NULL,
	FDeleted bit NULL,
	FSerialNo float NULL,
	CONSTRAINT PK_VoucherKIS PRIMARY KEY (FPeriod, FGroup, FNum, FEntryID)
);
GO

-- Views: each shows every column of one table

CREATE VIEW VAccount AS SELECT * FROM Account;
GO

CREATE VIEW VJobBalance AS SELECT * FROM JobBalance;
GO

CREATE VIEW VOrderGoods AS SELECT * FROM OrderForm;
GO

CREATE VIEW VSClue AS SELECT * FROM SClue;
GO

CREATE VIEW VSCustomer AS SELECT * FROM SCustomer;
GO

CREATE VIEW VSOpportunity AS SELECT * FROM SOpportunity;
GO

CREATE VIEW VSRO AS SELECT * FROM SRO;
GO

-- Procedures

-- Account

CREATE PROCEDURE GetAccountByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM Account WHERE ' + @Condition);
GO

CREATE PROCEDURE GetAccountByAccountID
	@AccountID nvarchar(20)
AS
SELECT * FROM Account WHERE AccountID = @AccountID;
GO

CREATE PROCEDURE InsertAccount
	@AccountID nvarchar(10),
	@BusiTypeID nvarchar(10),
	@AccountDesc nvarchar(60),
	@CoagentID nvarchar(10),
	@JobID nvarchar(20),
	@ConsolID nvarchar(20),
	@BalanceDirectionID nvarchar(10),
	@AccountMoneyTypeID nvarchar(10),
	@AccountAmount decimal(18, 4),
	@InvoiceTypeID nvarchar(10),
	@InvoiceNo nvarchar(50),
	@IsTaxInvoice bit,
	@InvoiceHeader nvarchar(30),
	@InvoiceAmount decimal(18, 4),
	@TemplateID nvarchar(10),
	@OtherNo nvarchar(30),
	@BranchID nvarchar(10),
	@AccountBranchID nvarchar(10),
	@SourceAccountID nvarchar(10),
	@IsDispart bit,
	@IsNotForSettle bit,
	@IsPayApply bit,
	@PayApplyDesc nvarchar(128),
	@PayDate smalldatetime,
	@PayApplyResultID nvarchar(10),
	@PayApplyResultDesc nvarchar(256),
	@PayApplyHandler nvarchar(10),
	@PayApplyHandleDate smalldatetime,
	@IsAuditing bit,
	@AuditingHandler nvarchar(10),
	@AuditingDate smalldatetime,
	@Attn nvarchar(30),
	@Tel nvarchar(30),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@AccountStatusID nvarchar(10),
	@TimeStamp timestamp,
	@Memo nvarchar(128)
AS
INSERT INTO Account (
	AccountID, BusiTypeID, AccountDesc, CoagentID, JobID, ConsolID, BalanceDirectionID,
	AccountMoneyTypeID, AccountAmount, InvoiceTypeID, InvoiceNo, IsTaxInvoice, InvoiceHeader,
	InvoiceAmount, TemplateID, OtherNo, BranchID, AccountBranchID, SourceAccountID, IsDispart,
	IsNotForSettle, IsPayApply, PayApplyDesc, PayDate, PayApplyResultID, PayApplyResultDesc,
	PayApplyHandler, PayApplyHandleDate, IsAuditing, AuditingHandler, AuditingDate, Attn, Tel,
	Creator, CreateTime, AccountStatusID, Memo)
VALUES (
	@AccountID, @BusiTypeID, @AccountDesc, @CoagentID, @JobID, @ConsolID, @BalanceDirectionID,
	@AccountMoneyTypeID, @AccountAmount, @InvoiceTypeID, @InvoiceNo, @IsTaxInvoice, @InvoiceHeader,
	@InvoiceAmount, @TemplateID, @OtherNo, @BranchID, @AccountBranchID, @SourceAccountID,
	@IsDispart, @IsNotForSettle, @IsPayApply, @PayApplyDesc, @PayDate, @PayApplyResultID,
	@PayApplyResultDesc, @PayApplyHandler, @PayApplyHandleDate, @IsAuditing, @AuditingHandler,
	@AuditingDate, @Attn, @Tel, @Creator, @CreateTime, @AccountStatusID, @Memo);
GO

CREATE PROCEDURE UpdateAccount
	@AccountID nvarchar(10),
	@BusiTypeID nvarchar(10),
	@AccountDesc nvarchar(60),
	@CoagentID nvarchar(10),
	@JobID nvarchar(20),
	@ConsolID nvarchar(20),
	@BalanceDirectionID nvarchar(10),
	@AccountMoneyTypeID nvarchar(10),
	@AccountAmount decimal(18, 4),
	@InvoiceTypeID nvarchar(10),
	@InvoiceNo nvarchar(50),
	@IsTaxInvoice bit,
	@InvoiceHeader nvarchar(30),
	@InvoiceAmount decimal(18, 4),
	@TemplateID nvarchar(10),
	@OtherNo nvarchar(30),
	@BranchID nvarchar(10),
	@AccountBranchID nvarchar(10),
	@SourceAccountID nvarchar(10),
	@IsDispart bit,
	@IsNotForSettle bit,
	@IsPayApply bit,
	@PayApplyDesc nvarchar(128),
	@PayDate smalldatetime,
	@PayApplyResultID nvarchar(10),
	@PayApplyResultDesc nvarchar(256),
	@PayApplyHandler nvarchar(10),
	@PayApplyHandleDate smalldatetime,
	@IsAuditing bit,
	@AuditingHandler nvarchar(10),
	@AuditingDate smalldatetime,
	@Attn nvarchar(30),
	@Tel nvarchar(30),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@AccountStatusID nvarchar(10),
	@TimeStamp timestamp,
	@Memo nvarchar(128)
AS
UPDATE Account SET
	BusiTypeID = @BusiTypeID,
	AccountDesc = @AccountDesc,
	CoagentID = @CoagentID,
	JobID = @JobID,
	ConsolID = @ConsolID,
	BalanceDirectionID = @BalanceDirectionID,
	AccountMoneyTypeID = @AccountMoneyTypeID,
	AccountAmount = @AccountAmount,
	InvoiceTypeID = @InvoiceTypeID,
	InvoiceNo = @InvoiceNo,
	IsTaxInvoice = @IsTaxInvoice,
	InvoiceHeader = @InvoiceHeader,
	InvoiceAmount = @InvoiceAmount,
	TemplateID = @TemplateID,
	OtherNo = @OtherNo,
	BranchID = @BranchID,
	AccountBranchID = @AccountBranchID,
	SourceAccountID = @SourceAccountID,
	IsDispart = @IsDispart,
	IsNotForSettle = @IsNotForSettle,
	IsPayApply = @IsPayApply,
	PayApplyDesc = @PayApplyDesc,
	PayDate = @PayDate,
	PayApplyResultID = @PayApplyResultID,
	PayApplyResultDesc = @PayApplyResultDesc,
	PayApplyHandler = @PayApplyHandler,
	PayApplyHandleDate = @PayApplyHandleDate,
	IsAuditing = @IsAuditing,
	AuditingHandler = @AuditingHandler,
	AuditingDate = @AuditingDate,
	Attn = @Attn,
	Tel = @Tel,
	Creator = @Creator,
	CreateTime = @CreateTime,
	AccountStatusID = @AccountStatusID,
	Memo = @Memo
WHERE AccountID = @AccountID;
GO

CREATE PROCEDURE DeleteAccount
	@AccountID nvarchar(20)
AS
DELETE FROM Account WHERE AccountID = @AccountID;
GO

-- AccountFund

CREATE PROCEDURE GetAccountFundByCondition
	@Condition varchar(2048)
AS
EXEC('SELECT * FROM AccountFund WHERE ' + @Condition);
GO

CREATE PROCEDURE GetAccountFundByAccountFundID
	@AccountFundID varchar(20)
AS
SELECT * FROM AccountFund WHERE AccountFundID = @AccountFundID;
GO

CREATE PROCEDURE InsertAccountFund
	@AccountFundID varchar(10),
	@AccountID varchar(10),
	@FundID varchar(10),
	@FundMoneyTypeID varchar(10),
	@FundAmount decimal(18, 4),
	@Memo varchar(128)
AS
INSERT INTO AccountFund (
	AccountFundID, AccountID, FundID, FundMoneyTypeID, FundAmount, Memo)
VALUES (
	@AccountFundID, @AccountID, @FundID, @FundMoneyTypeID, @FundAmount, @Memo);
GO

CREATE PROCEDURE UpdateAccountFund
	@AccountFundID varchar(10),
	@AccountID varchar(10),
	@FundID varchar(10),
	@FundMoneyTypeID varchar(10),
	@FundAmount decimal(18, 4),
	@Memo varchar(128)
AS
UPDATE AccountFund SET
	AccountID = @AccountID,
	FundID = @FundID,
	FundMoneyTypeID = @FundMoneyTypeID,
	FundAmount = @FundAmount,
	Memo = @Memo
WHERE AccountFundID = @AccountFundID;
GO

CREATE PROCEDURE DeleteAccountFund
	@AccountFundID varchar(20)
AS
DELETE FROM AccountFund WHERE AccountFundID = @AccountFundID;
GO

-- AuthorizedMachine

CREATE PROCEDURE GetAuthorizedMachineByCondition
	@Condition varchar(2048)
AS
EXEC('SELECT * FROM AuthorizedMachine WHERE ' + @Condition);
GO

CREATE PROCEDURE GetAuthorizedMachineByAuthorizedMachineID
	@AuthorizedMachineID varchar(20)
AS
SELECT * FROM AuthorizedMachine WHERE AuthorizedMachineID = @AuthorizedMachineID;
GO

CREATE PROCEDURE InsertAuthorizedMachine
	@AuthorizedMachineID varchar(10),
	@CPUProcessorId varchar(60),
	@FirstLoginTime datetime,
	@LastAccessIP varchar(60),
	@HostName varchar(30),
	@IsAuthorized bit,
	@AuthorizedID varchar(10),
	@AuthorizedTime datetime,
	@CompanyName varchar(128),
	@ContactName varchar(30),
	@Tel varchar(30),
	@Msn varchar(60),
	@Memo varchar(128)
AS
INSERT INTO AuthorizedMachine (
	AuthorizedMachineID, CPUProcessorId, FirstLoginTime, LastAccessIP, HostName, IsAuthorized,
	AuthorizedID, AuthorizedTime, CompanyName, ContactName, Tel, Msn, Memo)
VALUES (
	@AuthorizedMachineID, @CPUProcessorId, @FirstLoginTime, @LastAccessIP, @HostName, @IsAuthorized,
	@AuthorizedID, @AuthorizedTime, @CompanyName, @ContactName, @Tel, @Msn, @Memo);
GO

CREATE PROCEDURE UpdateAuthorizedMachine
	@AuthorizedMachineID varchar(10),
	@CPUProcessorId varchar(60),
	@FirstLoginTime datetime,
	@LastAccessIP varchar(60),
	@HostName varchar(30),
	@IsAuthorized bit,
	@AuthorizedID varchar(10),
	@AuthorizedTime datetime,
	@CompanyName varchar(128),
	@ContactName varchar(30),
	@Tel varchar(30),
	@Msn varchar(60),
	@Memo varchar(128)
AS
UPDATE AuthorizedMachine SET
	CPUProcessorId = @CPUProcessorId,
	FirstLoginTime = @FirstLoginTime,
	LastAccessIP = @LastAccessIP,
	HostName = @HostName,
	IsAuthorized = @IsAuthorized,
	AuthorizedID = @AuthorizedID,
	AuthorizedTime = @AuthorizedTime,
	CompanyName = @CompanyName,
	ContactName = @ContactName,
	Tel = @Tel,
	Msn = @Msn,
	Memo = @Memo
WHERE AuthorizedMachineID = @AuthorizedMachineID;
GO

CREATE PROCEDURE DeleteAuthorizedMachine
	@AuthorizedMachineID varchar(20)
AS
DELETE FROM AuthorizedMachine WHERE AuthorizedMachineID = @AuthorizedMachineID;
GO

-- Branch

CREATE PROCEDURE GetBranchByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM Branch WHERE ' + @Condition);
GO

CREATE PROCEDURE GetBranchByBranchID
	@BranchID nvarchar(20)
AS
SELECT * FROM Branch WHERE BranchID = @BranchID;
GO

CREATE PROCEDURE InsertBranch
	@BranchID nvarchar(10),
	@FSID nvarchar(30),
	@CoagentID nvarchar(10),
	@BranchShort nvarchar(20),
	@AccountBranchID nvarchar(10),
	@BranchName nvarchar(128),
	@BranchNameEN nvarchar(128),
	@Address nvarchar(128),
	@AddressEN nvarchar(128),
	@BranchManager nvarchar(20),
	@TEL nvarchar(128),
	@FAX nvarchar(30),
	@Mobile nvarchar(30),
	@Email nvarchar(128),
	@Memo nvarchar(128)
AS
INSERT INTO Branch (
	BranchID, FSID, CoagentID, BranchShort, AccountBranchID, BranchName, BranchNameEN, Address,
	AddressEN, BranchManager, TEL, FAX, Mobile, Email, Memo)
VALUES (
	@BranchID, @FSID, @CoagentID, @BranchShort, @AccountBranchID, @BranchName, @BranchNameEN,
	@Address, @AddressEN, @BranchManager, @TEL, @FAX, @Mobile, @Email, @Memo);
GO

CREATE PROCEDURE UpdateBranch
	@BranchID nvarchar(10),
	@FSID nvarchar(30),
	@CoagentID nvarchar(10),
	@BranchShort nvarchar(20),
	@AccountBranchID nvarchar(10),
	@BranchName nvarchar(128),
	@BranchNameEN nvarchar(128),
	@Address nvarchar(128),
	@AddressEN nvarchar(128),
	@BranchManager nvarchar(20),
	@TEL nvarchar(128),
	@FAX nvarchar(30),
	@Mobile nvarchar(30),
	@Email nvarchar(128),
	@Memo nvarchar(128)
AS
UPDATE Branch SET
	FSID = @FSID,
	CoagentID = @CoagentID,
	BranchShort = @BranchShort,
	AccountBranchID = @AccountBranchID,
	BranchName = @BranchName,
	BranchNameEN = @BranchNameEN,
	Address = @Address,
	AddressEN = @AddressEN,
	BranchManager = @BranchManager,
	TEL = @TEL,
	FAX = @FAX,
	Mobile = @Mobile,
	Email = @Email,
	Memo = @Memo
WHERE BranchID = @BranchID;
GO

CREATE PROCEDURE DeleteBranch
	@BranchID nvarchar(20)
AS
DELETE FROM Branch WHERE BranchID = @BranchID;
GO

-- BranchBank

CREATE PROCEDURE GetBranchBankByCondition
	@Condition varchar(2048)
AS
EXEC('SELECT * FROM BranchBank WHERE ' + @Condition);
GO

CREATE PROCEDURE GetBranchBankByBranchBankID
	@BranchBankID varchar(20)
AS
SELECT * FROM BranchBank WHERE BranchBankID = @BranchBankID;
GO

CREATE PROCEDURE InsertBranchBank
	@BranchBankID varchar(10),
	@GroupCode varchar(30),
	@FSID varchar(30),
	@BranchID varchar(10),
	@DisplayName varchar(60),
	@BankName varchar(60),
	@BankMoneyType varchar(10),
	@AccountName varchar(30),
	@IsPublic bit,
	@BankAccount varchar(60),
	@BankNameEN varchar(60),
	@BankAddress varchar(128),
	@BankCode varchar(30),
	@Memo varchar(128)
AS
INSERT INTO BranchBank (
	BranchBankID, GroupCode, FSID, BranchID, DisplayName, BankName, BankMoneyType, AccountName,
	IsPublic, BankAccount, BankNameEN, BankAddress, BankCode, Memo)
VALUES (
	@BranchBankID, @GroupCode, @FSID, @BranchID, @DisplayName, @BankName, @BankMoneyType,
	@AccountName, @IsPublic, @BankAccount, @BankNameEN, @BankAddress, @BankCode, @Memo);
GO

CREATE PROCEDURE UpdateBranchBank
	@BranchBankID varchar(10),
	@GroupCode varchar(30),
	@FSID varchar(30),
	@BranchID varchar(10),
	@DisplayName varchar(60),
	@BankName varchar(60),
	@BankMoneyType varchar(10),
	@AccountName varchar(30),
	@IsPublic bit,
	@BankAccount varchar(60),
	@BankNameEN varchar(60),
	@BankAddress varchar(128),
	@BankCode varchar(30),
	@Memo varchar(128)
AS
UPDATE BranchBank SET
	GroupCode = @GroupCode,
	FSID = @FSID,
	BranchID = @BranchID,
	DisplayName = @DisplayName,
	BankName = @BankName,
	BankMoneyType = @BankMoneyType,
	AccountName = @AccountName,
	IsPublic = @IsPublic,
	BankAccount = @BankAccount,
	BankNameEN = @BankNameEN,
	BankAddress = @BankAddress,
	BankCode = @BankCode,
	Memo = @Memo
WHERE BranchBankID = @BranchBankID;
GO

CREATE PROCEDURE DeleteBranchBank
	@BranchBankID varchar(20)
AS
DELETE FROM BranchBank WHERE BranchBankID = @BranchBankID;
GO

-- BranchProperty

CREATE PROCEDURE GetBranchPropertyByCondition
	@Condition nvarchar(256)
AS
EXEC('SELECT * FROM BranchProperty WHERE ' + @Condition);
GO

CREATE PROCEDURE GetBranchPropertyByBranchPropertyID
	@BranchPropertyID nvarchar(20)
AS
SELECT * FROM BranchProperty WHERE BranchPropertyID = @BranchPropertyID;
GO

CREATE PROCEDURE InsertBranchProperty
	@BranchPropertyID nvarchar(10),
	@BranchID nvarchar(10),
	@PropertyTypeID nvarchar(10),
	@PropertyValue nvarchar(128),
	@Memo nvarchar(128)
AS
INSERT INTO BranchProperty (
	BranchPropertyID, BranchID, PropertyTypeID, PropertyValue, Memo)
VALUES (
	@BranchPropertyID, @BranchID, @PropertyTypeID, @PropertyValue, @Memo);
GO

CREATE PROCEDURE UpdateBranchProperty
	@BranchPropertyID nvarchar(10),
	@BranchID nvarchar(10),
	@PropertyTypeID nvarchar(10),
	@PropertyValue nvarchar(128),
	@Memo nvarchar(128)
AS
UPDATE BranchProperty SET
	BranchID = @BranchID,
	PropertyTypeID = @PropertyTypeID,
	PropertyValue = @PropertyValue,
	Memo = @Memo
WHERE BranchPropertyID = @BranchPropertyID;
GO

CREATE PROCEDURE DeleteBranchProperty
	@BranchPropertyID nvarchar(20)
AS
DELETE FROM BranchProperty WHERE BranchPropertyID = @BranchPropertyID;
GO

-- BranchVoucherConfig

CREATE PROCEDURE GetBranchVoucherConfigByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM BranchVoucherConfig WHERE ' + @Condition);
GO

CREATE PROCEDURE GetBranchVoucherConfigByBranchVoucherConfigID
	@BranchVoucherConfigID nvarchar(20)
AS
SELECT * FROM BranchVoucherConfig WHERE BranchVoucherConfigID = @BranchVoucherConfigID;
GO

CREATE PROCEDURE InsertBranchVoucherConfig
	@BranchVoucherConfigID nvarchar(10),
	@BranchID nvarchar(10),
	@IncomeDebitSubjectNo nvarchar(30),
	@IncomeCreditSubjectNo nvarchar(30),
	@PaymentDebitSubjectNo nvarchar(30),
	@PaymentCreditSubjectNo nvarchar(30),
	@FundIncomeCreditSubjectNo nvarchar(30),
	@FundPaymentDebitSubjectNo nvarchar(30),
	@BankCommisionSubjectNo nvarchar(30),
	@PrepaySubjectNo nvarchar(30),
	@IncomeMoreSubjectNo nvarchar(30),
	@IncomeLessSubjectNo nvarchar(30),
	@PayMoreSubjectNo nvarchar(30),
	@PayLessSubjectNo nvarchar(30),
	@SettleItemManner smallint,
	@SettleItemCoagent bit,
	@SettleItemBranch bit,
	@SettleItemSales bit,
	@GroupCodeAccount nvarchar(30),
	@GroupCodeFundIncome nvarchar(30),
	@GroupCodeFundPayment nvarchar(30),
	@Prepare nvarchar(30),
	@FinanceSystemTypeID nvarchar(10),
	@Memo nvarchar(60)
AS
INSERT INTO BranchVoucherConfig (
	BranchVoucherConfigID, BranchID, IncomeDebitSubjectNo, IncomeCreditSubjectNo,
	PaymentDebitSubjectNo, PaymentCreditSubjectNo, FundIncomeCreditSubjectNo,
	FundPaymentDebitSubjectNo, BankCommisionSubjectNo, PrepaySubjectNo, IncomeMoreSubjectNo,
	IncomeLessSubjectNo, PayMoreSubjectNo, PayLessSubjectNo, SettleItemManner, SettleItemCoagent,
	SettleItemBranch, SettleItemSales, GroupCodeAccount, GroupCodeFundIncome, GroupCodeFundPayment,
	Prepare, FinanceSystemTypeID, Memo)
VALUES (
	@BranchVoucherConfigID, @BranchID, @IncomeDebitSubjectNo, @IncomeCreditSubjectNo,
	@PaymentDebitSubjectNo, @PaymentCreditSubjectNo, @FundIncomeCreditSubjectNo,
	@FundPaymentDebitSubjectNo, @BankCommisionSubjectNo, @PrepaySubjectNo, @IncomeMoreSubjectNo,
	@IncomeLessSubjectNo, @PayMoreSubjectNo, @PayLessSubjectNo, @SettleItemManner,
	@SettleItemCoagent, @SettleItemBranch, @SettleItemSales, @GroupCodeAccount,
	@GroupCodeFundIncome, @GroupCodeFundPayment, @Prepare, @FinanceSystemTypeID, @Memo);
GO

CREATE PROCEDURE UpdateBranchVoucherConfig
	@BranchVoucherConfigID nvarchar(10),
	@BranchID nvarchar(10),
	@IncomeDebitSubjectNo nvarchar(30),
	@IncomeCreditSubjectNo nvarchar(30),
	@PaymentDebitSubjectNo nvarchar(30),
	@PaymentCreditSubjectNo nvarchar(30),
	@FundIncomeCreditSubjectNo nvarchar(30),
	@FundPaymentDebitSubjectNo nvarchar(30),
	@BankCommisionSubjectNo nvarchar(30),
	@PrepaySubjectNo nvarchar(30),
	@IncomeMoreSubjectNo nvarchar(30),
	@IncomeLessSubjectNo nvarchar(30),
	@PayMoreSubjectNo nvarchar(30),
	@PayLessSubjectNo nvarchar(30),
	@SettleItemManner smallint,
	@SettleItemCoagent bit,
	@SettleItemBranch bit,
	@SettleItemSales bit,
	@GroupCodeAccount nvarchar(30),
	@GroupCodeFundIncome nvarchar(30),
	@GroupCodeFundPayment nvarchar(30),
	@Prepare nvarchar(30),
	@FinanceSystemTypeID nvarchar(10),
	@Memo nvarchar(60)
AS
UPDATE BranchVoucherConfig SET
	BranchID = @BranchID,
	IncomeDebitSubjectNo = @IncomeDebitSubjectNo,
	IncomeCreditSubjectNo = @IncomeCreditSubjectNo,
	PaymentDebitSubjectNo = @PaymentDebitSubjectNo,
	PaymentCreditSubjectNo = @PaymentCreditSubjectNo,
	FundIncomeCreditSubjectNo = @FundIncomeCreditSubjectNo,
	FundPaymentDebitSubjectNo = @FundPaymentDebitSubjectNo,
	BankCommisionSubjectNo = @BankCommisionSubjectNo,
	PrepaySubjectNo = @PrepaySubjectNo,
	IncomeMoreSubjectNo = @IncomeMoreSubjectNo,
	IncomeLessSubjectNo = @IncomeLessSubjectNo,
	PayMoreSubjectNo = @PayMoreSubjectNo,
	PayLessSubjectNo = @PayLessSubjectNo,
	SettleItemManner = @SettleItemManner,
	SettleItemCoagent = @SettleItemCoagent,
	SettleItemBranch = @SettleItemBranch,
	SettleItemSales = @SettleItemSales,
	GroupCodeAccount = @GroupCodeAccount,
	GroupCodeFundIncome = @GroupCodeFundIncome,
	GroupCodeFundPayment = @GroupCodeFundPayment,
	Prepare = @Prepare,
	FinanceSystemTypeID = @FinanceSystemTypeID,
	Memo = @Memo
WHERE BranchVoucherConfigID = @BranchVoucherConfigID;
GO

CREATE PROCEDURE DeleteBranchVoucherConfig
	@BranchVoucherConfigID nvarchar(20)
AS
DELETE FROM BranchVoucherConfig WHERE BranchVoucherConfigID = @BranchVoucherConfigID;
GO

-- BusiType

CREATE PROCEDURE GetBusiTypeByCondition
	@Condition nvarchar(256)
AS
EXEC('SELECT * FROM BusiType WHERE ' + @Condition);
GO

CREATE PROCEDURE GetBusiTypeByBusiTypeID
	@BusiTypeID nvarchar(20)
AS
SELECT * FROM BusiType WHERE BusiTypeID = @BusiTypeID;
GO

CREATE PROCEDURE InsertBusiType
	@BusiTypeID nvarchar(10),
	@BusiTypeDef nvarchar(30),
	@IsPurchase bit,
	@Memo nvarchar(128)
AS
INSERT INTO BusiType (
	BusiTypeID, BusiTypeDef, IsPurchase, Memo)
VALUES (
	@BusiTypeID, @BusiTypeDef, @IsPurchase, @Memo);
GO

CREATE PROCEDURE UpdateBusiType
	@BusiTypeID nvarchar(10),
	@BusiTypeDef nvarchar(30),
	@IsPurchase bit,
	@Memo nvarchar(128)
AS
UPDATE BusiType SET
	BusiTypeDef = @BusiTypeDef,
	IsPurchase = @IsPurchase,
	Memo = @Memo
WHERE BusiTypeID = @BusiTypeID;
GO

CREATE PROCEDURE DeleteBusiType
	@BusiTypeID nvarchar(20)
AS
DELETE FROM BusiType WHERE BusiTypeID = @BusiTypeID;
GO

-- CFeeType

CREATE PROCEDURE GetCFeeTypeByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CFeeType WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCFeeTypeByCFeeTypeID
	@CFeeTypeID nvarchar(20)
AS
SELECT * FROM CFeeType WHERE CFeeTypeID = @CFeeTypeID;
GO

CREATE PROCEDURE InsertCFeeType
	@CFeeTypeID nvarchar(10),
	@CFeeTypeDefCN nvarchar(30),
	@CFeeTypeDefEN nvarchar(30),
	@CFeeTypeDefBIG nvarchar(30),
	@IsUsed bit,
	@IsDoFor bit,
	@Memo nvarchar(128)
AS
INSERT INTO CFeeType (
	CFeeTypeID, CFeeTypeDefCN, CFeeTypeDefEN, CFeeTypeDefBIG, IsUsed, IsDoFor, Memo)
VALUES (
	@CFeeTypeID, @CFeeTypeDefCN, @CFeeTypeDefEN, @CFeeTypeDefBIG, @IsUsed, @IsDoFor, @Memo);
GO

CREATE PROCEDURE UpdateCFeeType
	@CFeeTypeID nvarchar(10),
	@CFeeTypeDefCN nvarchar(30),
	@CFeeTypeDefEN nvarchar(30),
	@CFeeTypeDefBIG nvarchar(30),
	@IsUsed bit,
	@IsDoFor bit,
	@Memo nvarchar(128)
AS
UPDATE CFeeType SET
	CFeeTypeDefCN = @CFeeTypeDefCN,
	CFeeTypeDefEN = @CFeeTypeDefEN,
	CFeeTypeDefBIG = @CFeeTypeDefBIG,
	IsUsed = @IsUsed,
	IsDoFor = @IsDoFor,
	Memo = @Memo
WHERE CFeeTypeID = @CFeeTypeID;
GO

CREATE PROCEDURE DeleteCFeeType
	@CFeeTypeID nvarchar(20)
AS
DELETE FROM CFeeType WHERE CFeeTypeID = @CFeeTypeID;
GO

-- CJobBalance

CREATE PROCEDURE GetCJobBalanceByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CJobBalance WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCJobBalanceByCJobBalanceID
	@CJobBalanceID nvarchar(20)
AS
SELECT * FROM CJobBalance WHERE CJobBalanceID = @CJobBalanceID;
GO

CREATE PROCEDURE InsertCJobBalance
	@CJobBalanceID nvarchar(10),
	@CJobID nvarchar(20),
	@CJobGoodsID nvarchar(10),
	@Seq int,
	@BalanceDirectionID nvarchar(10),
	@CoagentID nvarchar(10),
	@CFeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@AccountID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@TimeStamp timestamp,
	@BalanceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO CJobBalance (
	CJobBalanceID, CJobID, CJobGoodsID, Seq, BalanceDirectionID, CoagentID, CFeeTypeID, MoneyTypeID,
	Amount, AccountID, BranchID, CreateID, CreateTime, UpdateID, UpdateTime, BalanceStatusID, Memo)
VALUES (
	@CJobBalanceID, @CJobID, @CJobGoodsID, @Seq, @BalanceDirectionID, @CoagentID, @CFeeTypeID,
	@MoneyTypeID, @Amount, @AccountID, @BranchID, @CreateID, @CreateTime, @UpdateID, @UpdateTime,
	@BalanceStatusID, @Memo);
GO

CREATE PROCEDURE UpdateCJobBalance
	@CJobBalanceID nvarchar(10),
	@CJobID nvarchar(20),
	@CJobGoodsID nvarchar(10),
	@Seq int,
	@BalanceDirectionID nvarchar(10),
	@CoagentID nvarchar(10),
	@CFeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@AccountID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@TimeStamp timestamp,
	@BalanceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE CJobBalance SET
	CJobID = @CJobID,
	CJobGoodsID = @CJobGoodsID,
	Seq = @Seq,
	BalanceDirectionID = @BalanceDirectionID,
	CoagentID = @CoagentID,
	CFeeTypeID = @CFeeTypeID,
	MoneyTypeID = @MoneyTypeID,
	Amount = @Amount,
	AccountID = @AccountID,
	BranchID = @BranchID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	BalanceStatusID = @BalanceStatusID,
	Memo = @Memo
WHERE CJobBalanceID = @CJobBalanceID;
GO

CREATE PROCEDURE DeleteCJobBalance
	@CJobBalanceID nvarchar(20)
AS
DELETE FROM CJobBalance WHERE CJobBalanceID = @CJobBalanceID;
GO

-- CJobFeeConfig

CREATE PROCEDURE GetCJobFeeConfigByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CJobFeeConfig WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCJobFeeConfigByCJobFeeConfigID
	@CJobFeeConfigID nvarchar(20)
AS
SELECT * FROM CJobFeeConfig WHERE CJobFeeConfigID = @CJobFeeConfigID;
GO

CREATE PROCEDURE InsertCJobFeeConfig
	@CJobFeeConfigID nvarchar(10),
	@BranchID nvarchar(10),
	@CustomerID nvarchar(10),
	@CJobSiteID nvarchar(10),
	@CJobTypeID nvarchar(10),
	@IsEveryContainer bit,
	@BalanceDirectionID nvarchar(10),
	@CFeeTypeID nvarchar(10),
	@CoagentID nvarchar(10),
	@Amount decimal(18, 4),
	@Memo nvarchar(60)
AS
INSERT INTO CJobFeeConfig (
	CJobFeeConfigID, BranchID, CustomerID, CJobSiteID, CJobTypeID, IsEveryContainer,
	BalanceDirectionID, CFeeTypeID, CoagentID, Amount, Memo)
VALUES (
	@CJobFeeConfigID, @BranchID, @CustomerID, @CJobSiteID, @CJobTypeID, @IsEveryContainer,
	@BalanceDirectionID, @CFeeTypeID, @CoagentID, @Amount, @Memo);
GO

CREATE PROCEDURE UpdateCJobFeeConfig
	@CJobFeeConfigID nvarchar(10),
	@BranchID nvarchar(10),
	@CustomerID nvarchar(10),
	@CJobSiteID nvarchar(10),
	@CJobTypeID nvarchar(10),
	@IsEveryContainer bit,
	@BalanceDirectionID nvarchar(10),
	@CFeeTypeID nvarchar(10),
	@CoagentID nvarchar(10),
	@Amount decimal(18, 4),
	@Memo nvarchar(60)
AS
UPDATE CJobFeeConfig SET
	BranchID = @BranchID,
	CustomerID = @CustomerID,
	CJobSiteID = @CJobSiteID,
	CJobTypeID = @CJobTypeID,
	IsEveryContainer = @IsEveryContainer,
	BalanceDirectionID = @BalanceDirectionID,
	CFeeTypeID = @CFeeTypeID,
	CoagentID = @CoagentID,
	Amount = @Amount,
	Memo = @Memo
WHERE CJobFeeConfigID = @CJobFeeConfigID;
GO

CREATE PROCEDURE DeleteCJobFeeConfig
	@CJobFeeConfigID nvarchar(20)
AS
DELETE FROM CJobFeeConfig WHERE CJobFeeConfigID = @CJobFeeConfigID;
GO

-- CJobGoods

CREATE PROCEDURE GetCJobGoodsByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CJobGoods WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCJobGoodsByCJobGoodsID
	@CJobGoodsID nvarchar(20)
AS
SELECT * FROM CJobGoods WHERE CJobGoodsID = @CJobGoodsID;
GO

CREATE PROCEDURE InsertCJobGoods
	@CJobGoodsID nvarchar(10),
	@CJobID nvarchar(20),
	@ContainerSizeID nvarchar(10),
	@ContainerNum nvarchar(60),
	@Memo nvarchar(128)
AS
INSERT INTO CJobGoods (
	CJobGoodsID, CJobID, ContainerSizeID, ContainerNum, Memo)
VALUES (
	@CJobGoodsID, @CJobID, @ContainerSizeID, @ContainerNum, @Memo);
GO

CREATE PROCEDURE UpdateCJobGoods
	@CJobGoodsID nvarchar(10),
	@CJobID nvarchar(20),
	@ContainerSizeID nvarchar(10),
	@ContainerNum nvarchar(60),
	@Memo nvarchar(128)
AS
UPDATE CJobGoods SET
	CJobID = @CJobID,
	ContainerSizeID = @ContainerSizeID,
	ContainerNum = @ContainerNum,
	Memo = @Memo
WHERE CJobGoodsID = @CJobGoodsID;
GO

CREATE PROCEDURE DeleteCJobGoods
	@CJobGoodsID nvarchar(20)
AS
DELETE FROM CJobGoods WHERE CJobGoodsID = @CJobGoodsID;
GO

-- CJobJoinPage

CREATE PROCEDURE GetCJobJoinPageByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CJobJoinPage WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCJobJoinPageByCJobJoinPageID
	@CJobJoinPageID nvarchar(20)
AS
SELECT * FROM CJobJoinPage WHERE CJobJoinPageID = @CJobJoinPageID;
GO

CREATE PROCEDURE InsertCJobJoinPage
	@CJobJoinPageID nvarchar(10),
	@CJobID nvarchar(20),
	@CJobJoinPageNum nvarchar(30),
	@Memo nvarchar(60)
AS
INSERT INTO CJobJoinPage (
	CJobJoinPageID, CJobID, CJobJoinPageNum, Memo)
VALUES (
	@CJobJoinPageID, @CJobID, @CJobJoinPageNum, @Memo);
GO

CREATE PROCEDURE UpdateCJobJoinPage
	@CJobJoinPageID nvarchar(10),
	@CJobID nvarchar(20),
	@CJobJoinPageNum nvarchar(30),
	@Memo nvarchar(60)
AS
UPDATE CJobJoinPage SET
	CJobID = @CJobID,
	CJobJoinPageNum = @CJobJoinPageNum,
	Memo = @Memo
WHERE CJobJoinPageID = @CJobJoinPageID;
GO

CREATE PROCEDURE DeleteCJobJoinPage
	@CJobJoinPageID nvarchar(20)
AS
DELETE FROM CJobJoinPage WHERE CJobJoinPageID = @CJobJoinPageID;
GO

-- CJobLog

CREATE PROCEDURE GetCJobLogByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CJobLog WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCJobLogByCJobLogID
	@CJobLogID nvarchar(20)
AS
SELECT * FROM CJobLog WHERE CJobLogID = @CJobLogID;
GO

CREATE PROCEDURE InsertCJobLog
	@CJobLogID nvarchar(20),
	@CJobLogTypeID nvarchar(10),
	@CJobID nvarchar(20),
	@OperateContent nvarchar(30),
	@IsPublic bit,
	@OperateID nvarchar(10),
	@OperateTime smalldatetime,
	@Memo nvarchar(128)
AS
INSERT INTO CJobLog (
	CJobLogID, CJobLogTypeID, CJobID, OperateContent, IsPublic, OperateID, OperateTime, Memo)
VALUES (
	@CJobLogID, @CJobLogTypeID, @CJobID, @OperateContent, @IsPublic, @OperateID, @OperateTime, @Memo);
GO

CREATE PROCEDURE UpdateCJobLog
	@CJobLogID nvarchar(20),
	@CJobLogTypeID nvarchar(10),
	@CJobID nvarchar(20),
	@OperateContent nvarchar(30),
	@IsPublic bit,
	@OperateID nvarchar(10),
	@OperateTime smalldatetime,
	@Memo nvarchar(128)
AS
UPDATE CJobLog SET
	CJobLogTypeID = @CJobLogTypeID,
	CJobID = @CJobID,
	OperateContent = @OperateContent,
	IsPublic = @IsPublic,
	OperateID = @OperateID,
	OperateTime = @OperateTime,
	Memo = @Memo
WHERE CJobLogID = @CJobLogID;
GO

CREATE PROCEDURE DeleteCJobLog
	@CJobLogID nvarchar(20)
AS
DELETE FROM CJobLog WHERE CJobLogID = @CJobLogID;
GO

-- CJobTruck

CREATE PROCEDURE GetCJobTruckByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CJobTruck WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCJobTruckByCJobTruckID
	@CJobTruckID nvarchar(20)
AS
SELECT * FROM CJobTruck WHERE CJobTruckID = @CJobTruckID;
GO

CREATE PROCEDURE InsertCJobTruck
	@CJobTruckID nvarchar(10),
	@CJobID nvarchar(20),
	@TruckerID nvarchar(10),
	@TruckerPIC nvarchar(30),
	@TruckerTEL nvarchar(30),
	@TruckerFAX nvarchar(30),
	@TruckerMobile nvarchar(30),
	@TruckerEmail nvarchar(30),
	@TruckerMsn nvarchar(30),
	@IsDriverBook bit,
	@TruckingCharge decimal(18, 4),
	@PickupStackID nvarchar(10),
	@DeliveryStackID nvarchar(10),
	@PickupAddressInfo nvarchar(256),
	@TruckFileContent image,
	@TemplateID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@JobTruckStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO CJobTruck (
	CJobTruckID, CJobID, TruckerID, TruckerPIC, TruckerTEL, TruckerFAX, TruckerMobile, TruckerEmail,
	TruckerMsn, IsDriverBook, TruckingCharge, PickupStackID, DeliveryStackID, PickupAddressInfo,
	TruckFileContent, TemplateID, Creator, CreateTime, JobTruckStatusID, Memo)
VALUES (
	@CJobTruckID, @CJobID, @TruckerID, @TruckerPIC, @TruckerTEL, @TruckerFAX, @TruckerMobile,
	@TruckerEmail, @TruckerMsn, @IsDriverBook, @TruckingCharge, @PickupStackID, @DeliveryStackID,
	@PickupAddressInfo, @TruckFileContent, @TemplateID, @Creator, @CreateTime, @JobTruckStatusID,
	@Memo);
GO

CREATE PROCEDURE UpdateCJobTruck
	@CJobTruckID nvarchar(10),
	@CJobID nvarchar(20),
	@TruckerID nvarchar(10),
	@TruckerPIC nvarchar(30),
	@TruckerTEL nvarchar(30),
	@TruckerFAX nvarchar(30),
	@TruckerMobile nvarchar(30),
	@TruckerEmail nvarchar(30),
	@TruckerMsn nvarchar(30),
	@IsDriverBook bit,
	@TruckingCharge decimal(18, 4),
	@PickupStackID nvarchar(10),
	@DeliveryStackID nvarchar(10),
	@PickupAddressInfo nvarchar(256),
	@TruckFileContent image,
	@TemplateID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@JobTruckStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE CJobTruck SET
	CJobID = @CJobID,
	TruckerID = @TruckerID,
	TruckerPIC = @TruckerPIC,
	TruckerTEL = @TruckerTEL,
	TruckerFAX = @TruckerFAX,
	TruckerMobile = @TruckerMobile,
	TruckerEmail = @TruckerEmail,
	TruckerMsn = @TruckerMsn,
	IsDriverBook = @IsDriverBook,
	TruckingCharge = @TruckingCharge,
	PickupStackID = @PickupStackID,
	DeliveryStackID = @DeliveryStackID,
	PickupAddressInfo = @PickupAddressInfo,
	TruckFileContent = @TruckFileContent,
	TemplateID = @TemplateID,
	Creator = @Creator,
	CreateTime = @CreateTime,
	JobTruckStatusID = @JobTruckStatusID,
	Memo = @Memo
WHERE CJobTruckID = @CJobTruckID;
GO

CREATE PROCEDURE DeleteCJobTruck
	@CJobTruckID nvarchar(20)
AS
DELETE FROM CJobTruck WHERE CJobTruckID = @CJobTruckID;
GO

-- CJobTruckPickInfo

CREATE PROCEDURE GetCJobTruckPickInfoByCondition
	@Condition varchar(2048)
AS
EXEC('SELECT * FROM CJobTruckPickInfo WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCJobTruckPickInfoByCJobTruckPickInfoID
	@CJobTruckPickInfoID varchar(20)
AS
SELECT * FROM CJobTruckPickInfo WHERE CJobTruckPickInfoID = @CJobTruckPickInfoID;
GO

CREATE PROCEDURE InsertCJobTruckPickInfo
	@CJobTruckPickInfoID varchar(10),
	@CJobTruckID varchar(10),
	@FactoryName varchar(128),
	@FactoryAddress varchar(128),
	@PickupTime varchar(20),
	@FactoryContact varchar(30),
	@FactoryTel varchar(20),
	@FactoryFax varchar(20),
	@FactoryMobile varchar(20),
	@Memo varchar(60)
AS
INSERT INTO CJobTruckPickInfo (
	CJobTruckPickInfoID, CJobTruckID, FactoryName, FactoryAddress, PickupTime, FactoryContact,
	FactoryTel, FactoryFax, FactoryMobile, Memo)
VALUES (
	@CJobTruckPickInfoID, @CJobTruckID, @FactoryName, @FactoryAddress, @PickupTime, @FactoryContact,
	@FactoryTel, @FactoryFax, @FactoryMobile, @Memo);
GO

CREATE PROCEDURE UpdateCJobTruckPickInfo
	@CJobTruckPickInfoID varchar(10),
	@CJobTruckID varchar(10),
	@FactoryName varchar(128),
	@FactoryAddress varchar(128),
	@PickupTime varchar(20),
	@FactoryContact varchar(30),
	@FactoryTel varchar(20),
	@FactoryFax varchar(20),
	@FactoryMobile varchar(20),
	@Memo varchar(60)
AS
UPDATE CJobTruckPickInfo SET
	CJobTruckID = @CJobTruckID,
	FactoryName = @FactoryName,
	FactoryAddress = @FactoryAddress,
	PickupTime = @PickupTime,
	FactoryContact = @FactoryContact,
	FactoryTel = @FactoryTel,
	FactoryFax = @FactoryFax,
	FactoryMobile = @FactoryMobile,
	Memo = @Memo
WHERE CJobTruckPickInfoID = @CJobTruckPickInfoID;
GO

CREATE PROCEDURE DeleteCJobTruckPickInfo
	@CJobTruckPickInfoID varchar(20)
AS
DELETE FROM CJobTruckPickInfo WHERE CJobTruckPickInfoID = @CJobTruckPickInfoID;
GO

-- CJobTypeFeeType

CREATE PROCEDURE GetCJobTypeFeeTypeByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CJobTypeFeeType WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCJobTypeFeeTypeByCJobTypeFeeTypeID
	@CJobTypeFeeTypeID nvarchar(20)
AS
SELECT * FROM CJobTypeFeeType WHERE CJobTypeFeeTypeID = @CJobTypeFeeTypeID;
GO

CREATE PROCEDURE InsertCJobTypeFeeType
	@CJobTypeFeeTypeID nvarchar(10),
	@CJobTypeID nvarchar(20),
	@CFeeTypeID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO CJobTypeFeeType (
	CJobTypeFeeTypeID, CJobTypeID, CFeeTypeID, Memo)
VALUES (
	@CJobTypeFeeTypeID, @CJobTypeID, @CFeeTypeID, @Memo);
GO

CREATE PROCEDURE UpdateCJobTypeFeeType
	@CJobTypeFeeTypeID nvarchar(10),
	@CJobTypeID nvarchar(20),
	@CFeeTypeID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE CJobTypeFeeType SET
	CJobTypeID = @CJobTypeID,
	CFeeTypeID = @CFeeTypeID,
	Memo = @Memo
WHERE CJobTypeFeeTypeID = @CJobTypeFeeTypeID;
GO

CREATE PROCEDURE DeleteCJobTypeFeeType
	@CJobTypeFeeTypeID nvarchar(20)
AS
DELETE FROM CJobTypeFeeType WHERE CJobTypeFeeTypeID = @CJobTypeFeeTypeID;
GO

-- Coagent

CREATE PROCEDURE GetCoagentByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM Coagent WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCoagentByCoagentID
	@CoagentID nvarchar(20)
AS
SELECT * FROM Coagent WHERE CoagentID = @CoagentID;
GO

CREATE PROCEDURE InsertCoagent
	@CoagentID nvarchar(10),
	@FSID nvarchar(30),
	@CountryID nvarchar(10),
	@Region nvarchar(128),
	@ProductInfo nvarchar(128),
	@CoagentShort nvarchar(60),
	@CoagentNameCN nvarchar(128),
	@CoagentNameEN nvarchar(128),
	@IsCustomer bit,
	@IsShipper bit,
	@IsConsignee bit,
	@IsAgent bit,
	@IsCarrier bit,
	@IsCargo bit,
	@IsCustomsBroker bit,
	@IsTruck bit,
	@IsExpressCompany bit,
	@IsWarehouse bit,
	@IsDriver bit,
	@IsBranch bit,
	@IsSpecial bit,
	@IsCommission bit,
	@IsInsure bit,
	@IsCustomerTrade bit,
	@IsForeignTrader bit,
	@IsBank bit,
	@IsHKECustomer bit,
	@IsOther bit,
	@CoagentTel nvarchar(30),
	@CoagentFax nvarchar(30),
	@CoagentMobile nvarchar(30),
	@CoagentAddressCN nvarchar(256),
	@CoagentAddressEN nvarchar(256),
	@CoagentCustomAddressCN nvarchar(128),
	@BranchID nvarchar(10),
	@CreditAmount decimal(18, 4),
	@ContractNo nvarchar(30),
	@ContractCreditDays decimal(18, 4),
	@ContractExpDate smalldatetime,
	@PayConditionID nvarchar(10),
	@PaySettleDays decimal(18, 4),
	@PaySettleNoticeDays decimal(18, 4),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@CoagentStatusID nvarchar(10),
	@TimeStamp timestamp,
	@Memo nvarchar(512)
AS
INSERT INTO Coagent (
	CoagentID, FSID, CountryID, Region, ProductInfo, CoagentShort, CoagentNameCN, CoagentNameEN,
	IsCustomer, IsShipper, IsConsignee, IsAgent, IsCarrier, IsCargo, IsCustomsBroker, IsTruck,
	IsExpressCompany, IsWarehouse, IsDriver, IsBranch, IsSpecial, IsCommission, IsInsure,
	IsCustomerTrade, IsForeignTrader, IsBank, IsHKECustomer, IsOther, CoagentTel, CoagentFax,
	CoagentMobile, CoagentAddressCN, CoagentAddressEN, CoagentCustomAddressCN, BranchID,
	CreditAmount, ContractNo, ContractCreditDays, ContractExpDate, PayConditionID, PaySettleDays,
	PaySettleNoticeDays, Creator, CreateTime, UpdateID, UpdateTime, CoagentStatusID, Memo)
VALUES (
	@CoagentID, @FSID, @CountryID, @Region, @ProductInfo, @CoagentShort, @CoagentNameCN,
	@CoagentNameEN, @IsCustomer, @IsShipper, @IsConsignee, @IsAgent, @IsCarrier, @IsCargo,
	@IsCustomsBroker, @IsTruck, @IsExpressCompany, @IsWarehouse, @IsDriver, @IsBranch, @IsSpecial,
	@IsCommission, @IsInsure, @IsCustomerTrade, @IsForeignTrader, @IsBank, @IsHKECustomer, @IsOther,
	@CoagentTel, @CoagentFax, @CoagentMobile, @CoagentAddressCN, @CoagentAddressEN,
	@CoagentCustomAddressCN, @BranchID, @CreditAmount, @ContractNo, @ContractCreditDays,
	@ContractExpDate, @PayConditionID, @PaySettleDays, @PaySettleNoticeDays, @Creator, @CreateTime,
	@UpdateID, @UpdateTime, @CoagentStatusID, @Memo);
GO

CREATE PROCEDURE UpdateCoagent
	@CoagentID nvarchar(10),
	@FSID nvarchar(30),
	@CountryID nvarchar(10),
	@Region nvarchar(128),
	@ProductInfo nvarchar(128),
	@CoagentShort nvarchar(60),
	@CoagentNameCN nvarchar(128),
	@CoagentNameEN nvarchar(128),
	@IsCustomer bit,
	@IsShipper bit,
	@IsConsignee bit,
	@IsAgent bit,
	@IsCarrier bit,
	@IsCargo bit,
	@IsCustomsBroker bit,
	@IsTruck bit,
	@IsExpressCompany bit,
	@IsWarehouse bit,
	@IsDriver bit,
	@IsBranch bit,
	@IsSpecial bit,
	@IsCommission bit,
	@IsInsure bit,
	@IsCustomerTrade bit,
	@IsForeignTrader bit,
	@IsBank bit,
	@IsHKECustomer bit,
	@IsOther bit,
	@CoagentTel nvarchar(30),
	@CoagentFax nvarchar(30),
	@CoagentMobile nvarchar(30),
	@CoagentAddressCN nvarchar(256),
	@CoagentAddressEN nvarchar(256),
	@CoagentCustomAddressCN nvarchar(128),
	@BranchID nvarchar(10),
	@CreditAmount decimal(18, 4),
	@ContractNo nvarchar(30),
	@ContractCreditDays decimal(18, 4),
	@ContractExpDate smalldatetime,
	@PayConditionID nvarchar(10),
	@PaySettleDays decimal(18, 4),
	@PaySettleNoticeDays decimal(18, 4),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@CoagentStatusID nvarchar(10),
	@TimeStamp timestamp,
	@Memo nvarchar(512)
AS
UPDATE Coagent SET
	FSID = @FSID,
	CountryID = @CountryID,
	Region = @Region,
	ProductInfo = @ProductInfo,
	CoagentShort = @CoagentShort,
	CoagentNameCN = @CoagentNameCN,
	CoagentNameEN = @CoagentNameEN,
	IsCustomer = @IsCustomer,
	IsShipper = @IsShipper,
	IsConsignee = @IsConsignee,
	IsAgent = @IsAgent,
	IsCarrier = @IsCarrier,
	IsCargo = @IsCargo,
	IsCustomsBroker = @IsCustomsBroker,
	IsTruck = @IsTruck,
	IsExpressCompany = @IsExpressCompany,
	IsWarehouse = @IsWarehouse,
	IsDriver = @IsDriver,
	IsBranch = @IsBranch,
	IsSpecial = @IsSpecial,
	IsCommission = @IsCommission,
	IsInsure = @IsInsure,
	IsCustomerTrade = @IsCustomerTrade,
	IsForeignTrader = @IsForeignTrader,
	IsBank = @IsBank,
	IsHKECustomer = @IsHKECustomer,
	IsOther = @IsOther,
	CoagentTel = @CoagentTel,
	CoagentFax = @CoagentFax,
	CoagentMobile = @CoagentMobile,
	CoagentAddressCN = @CoagentAddressCN,
	CoagentAddressEN = @CoagentAddressEN,
	CoagentCustomAddressCN = @CoagentCustomAddressCN,
	BranchID = @BranchID,
	CreditAmount = @CreditAmount,
	ContractNo = @ContractNo,
	ContractCreditDays = @ContractCreditDays,
	ContractExpDate = @ContractExpDate,
	PayConditionID = @PayConditionID,
	PaySettleDays = @PaySettleDays,
	PaySettleNoticeDays = @PaySettleNoticeDays,
	Creator = @Creator,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	CoagentStatusID = @CoagentStatusID,
	Memo = @Memo
WHERE CoagentID = @CoagentID;
GO

CREATE PROCEDURE DeleteCoagent
	@CoagentID nvarchar(20)
AS
DELETE FROM Coagent WHERE CoagentID = @CoagentID;
GO

-- CoagentBankAccount

CREATE PROCEDURE GetCoagentBankAccountByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CoagentBankAccount WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCoagentBankAccountByCoagentBankAccountID
	@CoagentBankAccountID nvarchar(20)
AS
SELECT * FROM CoagentBankAccount WHERE CoagentBankAccountID = @CoagentBankAccountID;
GO

CREATE PROCEDURE InsertCoagentBankAccount
	@CoagentBankAccountID nvarchar(10),
	@CoagentID nvarchar(10),
	@BankAccountMoneyTypeID nvarchar(10),
	@BankAccountName nvarchar(128),
	@BankAccountNo nvarchar(128),
	@BankAccountBank nvarchar(128),
	@Memo nvarchar(128)
AS
INSERT INTO CoagentBankAccount (
	CoagentBankAccountID, CoagentID, BankAccountMoneyTypeID, BankAccountName, BankAccountNo,
	BankAccountBank, Memo)
VALUES (
	@CoagentBankAccountID, @CoagentID, @BankAccountMoneyTypeID, @BankAccountName, @BankAccountNo,
	@BankAccountBank, @Memo);
GO

CREATE PROCEDURE UpdateCoagentBankAccount
	@CoagentBankAccountID nvarchar(10),
	@CoagentID nvarchar(10),
	@BankAccountMoneyTypeID nvarchar(10),
	@BankAccountName nvarchar(128),
	@BankAccountNo nvarchar(128),
	@BankAccountBank nvarchar(128),
	@Memo nvarchar(128)
AS
UPDATE CoagentBankAccount SET
	CoagentID = @CoagentID,
	BankAccountMoneyTypeID = @BankAccountMoneyTypeID,
	BankAccountName = @BankAccountName,
	BankAccountNo = @BankAccountNo,
	BankAccountBank = @BankAccountBank,
	Memo = @Memo
WHERE CoagentBankAccountID = @CoagentBankAccountID;
GO

CREATE PROCEDURE DeleteCoagentBankAccount
	@CoagentBankAccountID nvarchar(20)
AS
DELETE FROM CoagentBankAccount WHERE CoagentBankAccountID = @CoagentBankAccountID;
GO

-- CoagentContact

CREATE PROCEDURE GetCoagentContactByCondition
	@Condition nvarchar(256)
AS
EXEC('SELECT * FROM CoagentContact WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCoagentContactByCoagentContactID
	@CoagentContactID nvarchar(20)
AS
SELECT * FROM CoagentContact WHERE CoagentContactID = @CoagentContactID;
GO

CREATE PROCEDURE InsertCoagentContact
	@CoagentContactID nvarchar(10),
	@CoagentID nvarchar(10),
	@IsDefault bit,
	@FuncDesc nvarchar(20),
	@ContactName nvarchar(20),
	@ContactPhone nvarchar(30),
	@ContactFax nvarchar(30),
	@ContactMobile nvarchar(30),
	@ContactEmail nvarchar(30),
	@ContactMsn nvarchar(30),
	@Memo nvarchar(128)
AS
INSERT INTO CoagentContact (
	CoagentContactID, CoagentID, IsDefault, FuncDesc, ContactName, ContactPhone, ContactFax,
	ContactMobile, ContactEmail, ContactMsn, Memo)
VALUES (
	@CoagentContactID, @CoagentID, @IsDefault, @FuncDesc, @ContactName, @ContactPhone, @ContactFax,
	@ContactMobile, @ContactEmail, @ContactMsn, @Memo);
GO

CREATE PROCEDURE UpdateCoagentContact
	@CoagentContactID nvarchar(10),
	@CoagentID nvarchar(10),
	@IsDefault bit,
	@FuncDesc nvarchar(20),
	@ContactName nvarchar(20),
	@ContactPhone nvarchar(30),
	@ContactFax nvarchar(30),
	@ContactMobile nvarchar(30),
	@ContactEmail nvarchar(30),
	@ContactMsn nvarchar(30),
	@Memo nvarchar(128)
AS
UPDATE CoagentContact SET
	CoagentID = @CoagentID,
	IsDefault = @IsDefault,
	FuncDesc = @FuncDesc,
	ContactName = @ContactName,
	ContactPhone = @ContactPhone,
	ContactFax = @ContactFax,
	ContactMobile = @ContactMobile,
	ContactEmail = @ContactEmail,
	ContactMsn = @ContactMsn,
	Memo = @Memo
WHERE CoagentContactID = @CoagentContactID;
GO

CREATE PROCEDURE DeleteCoagentContact
	@CoagentContactID nvarchar(20)
AS
DELETE FROM CoagentContact WHERE CoagentContactID = @CoagentContactID;
GO

-- CoagentFactory

CREATE PROCEDURE GetCoagentFactoryByCondition
	@Condition varchar(256)
AS
EXEC('SELECT * FROM CoagentFactory WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCoagentFactoryByCoagentFactoryID
	@CoagentFactoryID varchar(20)
AS
SELECT * FROM CoagentFactory WHERE CoagentFactoryID = @CoagentFactoryID;
GO

CREATE PROCEDURE InsertCoagentFactory
	@CoagentFactoryID varchar(10),
	@CoagentID varchar(10),
	@FactoryName varchar(60),
	@FactoryAddress varchar(128),
	@ContactName varchar(20),
	@ContactPhone varchar(30),
	@ContactMobile varchar(30),
	@ContactFax varchar(30),
	@ContactEmail varchar(30),
	@ContactMsn varchar(30),
	@Memo varchar(128)
AS
INSERT INTO CoagentFactory (
	CoagentFactoryID, CoagentID, FactoryName, FactoryAddress, ContactName, ContactPhone,
	ContactMobile, ContactFax, ContactEmail, ContactMsn, Memo)
VALUES (
	@CoagentFactoryID, @CoagentID, @FactoryName, @FactoryAddress, @ContactName, @ContactPhone,
	@ContactMobile, @ContactFax, @ContactEmail, @ContactMsn, @Memo);
GO

CREATE PROCEDURE UpdateCoagentFactory
	@CoagentFactoryID varchar(10),
	@CoagentID varchar(10),
	@FactoryName varchar(60),
	@FactoryAddress varchar(128),
	@ContactName varchar(20),
	@ContactPhone varchar(30),
	@ContactMobile varchar(30),
	@ContactFax varchar(30),
	@ContactEmail varchar(30),
	@ContactMsn varchar(30),
	@Memo varchar(128)
AS
UPDATE CoagentFactory SET
	CoagentID = @CoagentID,
	FactoryName = @FactoryName,
	FactoryAddress = @FactoryAddress,
	ContactName = @ContactName,
	ContactPhone = @ContactPhone,
	ContactMobile = @ContactMobile,
	ContactFax = @ContactFax,
	ContactEmail = @ContactEmail,
	ContactMsn = @ContactMsn,
	Memo = @Memo
WHERE CoagentFactoryID = @CoagentFactoryID;
GO

CREATE PROCEDURE DeleteCoagentFactory
	@CoagentFactoryID varchar(20)
AS
DELETE FROM CoagentFactory WHERE CoagentFactoryID = @CoagentFactoryID;
GO

-- CoagentInterface

CREATE PROCEDURE GetCoagentInterfaceByCondition
	@Condition varchar(256)
AS
EXEC('SELECT * FROM CoagentInterface WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCoagentInterfaceByCoagentInterfaceID
	@CoagentInterfaceID varchar(20)
AS
SELECT * FROM CoagentInterface WHERE CoagentInterfaceID = @CoagentInterfaceID;
GO

CREATE PROCEDURE InsertCoagentInterface
	@CoagentInterfaceID varchar(10),
	@CoagentID varchar(10),
	@InterfaceTypeID varchar(10),
	@InterfaceURL varchar(128),
	@InterfaceApplySN varchar(128),
	@InterfaceStatusID varchar(10),
	@Memo varchar(128)
AS
INSERT INTO CoagentInterface (
	CoagentInterfaceID, CoagentID, InterfaceTypeID, InterfaceURL, InterfaceApplySN,
	InterfaceStatusID, Memo)
VALUES (
	@CoagentInterfaceID, @CoagentID, @InterfaceTypeID, @InterfaceURL, @InterfaceApplySN,
	@InterfaceStatusID, @Memo);
GO

CREATE PROCEDURE UpdateCoagentInterface
	@CoagentInterfaceID varchar(10),
	@CoagentID varchar(10),
	@InterfaceTypeID varchar(10),
	@InterfaceURL varchar(128),
	@InterfaceApplySN varchar(128),
	@InterfaceStatusID varchar(10),
	@Memo varchar(128)
AS
UPDATE CoagentInterface SET
	CoagentID = @CoagentID,
	InterfaceTypeID = @InterfaceTypeID,
	InterfaceURL = @InterfaceURL,
	InterfaceApplySN = @InterfaceApplySN,
	InterfaceStatusID = @InterfaceStatusID,
	Memo = @Memo
WHERE CoagentInterfaceID = @CoagentInterfaceID;
GO

CREATE PROCEDURE DeleteCoagentInterface
	@CoagentInterfaceID varchar(20)
AS
DELETE FROM CoagentInterface WHERE CoagentInterfaceID = @CoagentInterfaceID;
GO

-- CoagentInvoiceHeader

CREATE PROCEDURE GetCoagentInvoiceHeaderByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CoagentInvoiceHeader WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCoagentInvoiceHeaderByCoagentInvoiceHeaderID
	@CoagentInvoiceHeaderID nvarchar(20)
AS
SELECT * FROM CoagentInvoiceHeader WHERE CoagentInvoiceHeaderID = @CoagentInvoiceHeaderID;
GO

CREATE PROCEDURE InsertCoagentInvoiceHeader
	@CoagentInvoiceHeaderID nvarchar(10),
	@CoagentID nvarchar(10),
	@InvoiceHeader nvarchar(30),
	@Memo nvarchar(60)
AS
INSERT INTO CoagentInvoiceHeader (
	CoagentInvoiceHeaderID, CoagentID, InvoiceHeader, Memo)
VALUES (
	@CoagentInvoiceHeaderID, @CoagentID, @InvoiceHeader, @Memo);
GO

CREATE PROCEDURE UpdateCoagentInvoiceHeader
	@CoagentInvoiceHeaderID nvarchar(10),
	@CoagentID nvarchar(10),
	@InvoiceHeader nvarchar(30),
	@Memo nvarchar(60)
AS
UPDATE CoagentInvoiceHeader SET
	CoagentID = @CoagentID,
	InvoiceHeader = @InvoiceHeader,
	Memo = @Memo
WHERE CoagentInvoiceHeaderID = @CoagentInvoiceHeaderID;
GO

CREATE PROCEDURE DeleteCoagentInvoiceHeader
	@CoagentInvoiceHeaderID nvarchar(20)
AS
DELETE FROM CoagentInvoiceHeader WHERE CoagentInvoiceHeaderID = @CoagentInvoiceHeaderID;
GO

-- CoagentPort

CREATE PROCEDURE GetCoagentPortByCondition
	@Condition nvarchar(256)
AS
EXEC('SELECT * FROM CoagentPort WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCoagentPortByCoagentPortID
	@CoagentPortID nvarchar(20)
AS
SELECT * FROM CoagentPort WHERE CoagentPortID = @CoagentPortID;
GO

CREATE PROCEDURE InsertCoagentPort
	@CoagentPortID nvarchar(20),
	@CoagentID nvarchar(10),
	@PortID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO CoagentPort (
	CoagentPortID, CoagentID, PortID, Memo)
VALUES (
	@CoagentPortID, @CoagentID, @PortID, @Memo);
GO

CREATE PROCEDURE UpdateCoagentPort
	@CoagentPortID nvarchar(20),
	@CoagentID nvarchar(10),
	@PortID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE CoagentPort SET
	CoagentID = @CoagentID,
	PortID = @PortID,
	Memo = @Memo
WHERE CoagentPortID = @CoagentPortID;
GO

CREATE PROCEDURE DeleteCoagentPort
	@CoagentPortID nvarchar(20)
AS
DELETE FROM CoagentPort WHERE CoagentPortID = @CoagentPortID;
GO

-- CoagentSales

CREATE PROCEDURE GetCoagentSalesByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CoagentSales WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCoagentSalesByCoagentSalesID
	@CoagentSalesID nvarchar(20)
AS
SELECT * FROM CoagentSales WHERE CoagentSalesID = @CoagentSalesID;
GO

CREATE PROCEDURE InsertCoagentSales
	@CoagentSalesID nvarchar(10),
	@SalesID nvarchar(10),
	@CoagentID nvarchar(10),
	@Memo nvarchar(60)
AS
INSERT INTO CoagentSales (
	CoagentSalesID, SalesID, CoagentID, Memo)
VALUES (
	@CoagentSalesID, @SalesID, @CoagentID, @Memo);
GO

CREATE PROCEDURE UpdateCoagentSales
	@CoagentSalesID nvarchar(10),
	@SalesID nvarchar(10),
	@CoagentID nvarchar(10),
	@Memo nvarchar(60)
AS
UPDATE CoagentSales SET
	SalesID = @SalesID,
	CoagentID = @CoagentID,
	Memo = @Memo
WHERE CoagentSalesID = @CoagentSalesID;
GO

CREATE PROCEDURE DeleteCoagentSales
	@CoagentSalesID nvarchar(20)
AS
DELETE FROM CoagentSales WHERE CoagentSalesID = @CoagentSalesID;
GO

-- CodeTable

CREATE PROCEDURE GetCodeTableByTableName
	@CodeTableName nvarchar(60)
AS
SELECT ID, DefCN, DefEN, DefBIG, Memo FROM CodeTable WHERE CodeTableName = @CodeTableName;
GO

CREATE PROCEDURE InsertCodeTable
	@CodeTableName nvarchar(50),
	@ID nvarchar(10),
	@DefCN nvarchar(30),
	@DefEN nvarchar(30),
	@DefBIG nvarchar(30),
	@Memo nvarchar(128)
AS
INSERT INTO CodeTable (
	CodeTableName, ID, DefCN, DefEN, DefBIG, Memo)
VALUES (
	@CodeTableName, @ID, @DefCN, @DefEN, @DefBIG, @Memo);
GO

CREATE PROCEDURE UpdateCodeTable
	@CodeTableName nvarchar(50),
	@ID nvarchar(10),
	@DefCN nvarchar(30),
	@DefEN nvarchar(30),
	@DefBIG nvarchar(30),
	@Memo nvarchar(128)
AS
UPDATE CodeTable SET
	DefCN = @DefCN,
	DefEN = @DefEN,
	DefBIG = @DefBIG,
	Memo = @Memo
WHERE CodeTableName = @CodeTableName AND ID = @ID;
GO

-- CodeTableMng

CREATE PROCEDURE GetCodeTableMngByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CodeTableMng WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCodeTableMngByCodeTableMngID
	@CodeTableMngID nvarchar(20)
AS
SELECT * FROM CodeTableMng WHERE CodeTableMngID = @CodeTableMngID;
GO

CREATE PROCEDURE InsertCodeTableMng
	@CodeTableMngID nvarchar(10),
	@DisplayName nvarchar(30),
	@GroupName nvarchar(30),
	@DBTableName nvarchar(30),
	@IsSTDCodeTable bit,
	@WhereString nvarchar(256),
	@SN int,
	@Memo nvarchar(128)
AS
INSERT INTO CodeTableMng (
	CodeTableMngID, DisplayName, GroupName, DBTableName, IsSTDCodeTable, WhereString, SN, Memo)
VALUES (
	@CodeTableMngID, @DisplayName, @GroupName, @DBTableName, @IsSTDCodeTable, @WhereString, @SN,
	@Memo);
GO

CREATE PROCEDURE UpdateCodeTableMng
	@CodeTableMngID nvarchar(10),
	@DisplayName nvarchar(30),
	@GroupName nvarchar(30),
	@DBTableName nvarchar(30),
	@IsSTDCodeTable bit,
	@WhereString nvarchar(256),
	@SN int,
	@Memo nvarchar(128)
AS
UPDATE CodeTableMng SET
	DisplayName = @DisplayName,
	GroupName = @GroupName,
	DBTableName = @DBTableName,
	IsSTDCodeTable = @IsSTDCodeTable,
	WhereString = @WhereString,
	SN = @SN,
	Memo = @Memo
WHERE CodeTableMngID = @CodeTableMngID;
GO

CREATE PROCEDURE DeleteCodeTableMng
	@CodeTableMngID nvarchar(20)
AS
DELETE FROM CodeTableMng WHERE CodeTableMngID = @CodeTableMngID;
GO

-- CodeTableMngDetail

CREATE PROCEDURE GetCodeTableMngDetailByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CodeTableMngDetail WHERE ' + @Condition);
GO

CREATE PROCEDURE GetCodeTableMngDetailByCodeTableMngDetailID
	@CodeTableMngDetailID nvarchar(20)
AS
SELECT * FROM CodeTableMngDetail WHERE CodeTableMngDetailID = @CodeTableMngDetailID;
GO

CREATE PROCEDURE InsertCodeTableMngDetail
	@CodeTableMngDetailID nvarchar(10),
	@CodeTableMngID nvarchar(10),
	@ColumnKey nvarchar(60),
	@DisplayName nvarchar(60),
	@IsCode bit,
	@IsHide bit,
	@CodeSourceTable nvarchar(60),
	@IDColumnName nvarchar(60),
	@ValueColumnName nvarchar(60),
	@DefaultColumnValue nvarchar(60),
	@Memo nvarchar(128)
AS
INSERT INTO CodeTableMngDetail (
	CodeTableMngDetailID, CodeTableMngID, ColumnKey, DisplayName, IsCode, IsHide, CodeSourceTable,
	IDColumnName, ValueColumnName, DefaultColumnValue, Memo)
VALUES (
	@CodeTableMngDetailID, @CodeTableMngID, @ColumnKey, @DisplayName, @IsCode, @IsHide,
	@CodeSourceTable, @IDColumnName, @ValueColumnName, @DefaultColumnValue, @Memo);
GO

CREATE PROCEDURE UpdateCodeTableMngDetail
	@CodeTableMngDetailID nvarchar(10),
	@CodeTableMngID nvarchar(10),
	@ColumnKey nvarchar(60),
	@DisplayName nvarchar(60),
	@IsCode bit,
	@IsHide bit,
	@CodeSourceTable nvarchar(60),
	@IDColumnName nvarchar(60),
	@ValueColumnName nvarchar(60),
	@DefaultColumnValue nvarchar(60),
	@Memo nvarchar(128)
AS
UPDATE CodeTableMngDetail SET
	CodeTableMngID = @CodeTableMngID,
	ColumnKey = @ColumnKey,
	DisplayName = @DisplayName,
	IsCode = @IsCode,
	IsHide = @IsHide,
	CodeSourceTable = @CodeSourceTable,
	IDColumnName = @IDColumnName,
	ValueColumnName = @ValueColumnName,
	DefaultColumnValue = @DefaultColumnValue,
	Memo = @Memo
WHERE CodeTableMngDetailID = @CodeTableMngDetailID;
GO

CREATE PROCEDURE DeleteCodeTableMngDetail
	@CodeTableMngDetailID nvarchar(20)
AS
DELETE FROM CodeTableMngDetail WHERE CodeTableMngDetailID = @CodeTableMngDetailID;
GO

-- Consol

CREATE PROCEDURE GetConsolByCondition
	@Condition varchar(2048)
AS
EXEC('SELECT * FROM Consol WHERE ' + @Condition);
GO

CREATE PROCEDURE GetConsolByConsolID
	@ConsolID varchar(20)
AS
SELECT * FROM Consol WHERE ConsolID = @ConsolID;
GO

CREATE PROCEDURE InsertConsol
	@ConsolID varchar(20),
	@ConsolTypeID varchar(10),
	@IsBooking bit,
	@IsDoContainer bit,
	@IsNofify bit,
	@IsDischarged bit,
	@IsDoCustom bit,
	@IsDoBol bit,
	@IsDoFill bit,
	@IsTelexRelease bit,
	@IsDoBalance bit,
	@IsInvoice bit,
	@IsAuditing bit,
	@PayModeID varchar(10),
	@AgentID varchar(10),
	@AgentPIC varchar(30),
	@AgentTEL varchar(30),
	@AgentFAX varchar(30),
	@AgentMobile varchar(30),
	@AgentEmail varchar(30),
	@AgentMsn varchar(30),
	@CargoID varchar(10),
	@CargoPIC varchar(30),
	@CargoTEL varchar(30),
	@CargoFAX varchar(30),
	@CargoMobile varchar(30),
	@CargoEmail varchar(30),
	@CargoMsn varchar(30),
	@SO varchar(30),
	@ClosingDate smalldatetime,
	@ETD smalldatetime,
	@ETA smalldatetime,
	@CarrierID varchar(10),
	@CarrierPIC varchar(30),
	@CarrierTEL varchar(30),
	@CarrierFAX varchar(30),
	@CarrierMobile varchar(30),
	@CarrierEmail varchar(30),
	@CarrierMsn varchar(30),
	@ConsolCargoID varchar(10),
	@ConsolCargoPIC varchar(30),
	@ConsolCargoTEL varchar(30),
	@ConsolCargoFAX varchar(30),
	@ConsolCargoMobile varchar(30),
	@ConsolCargoEmail varchar(30),
	@ConsolCargoMsn varchar(30),
	@VesselName varchar(30),
	@ShippingLine varchar(30),
	@POL varchar(10),
	@POD varchar(10),
	@HouseBLNo varchar(60),
	@MasterBLNo varchar(20),
	@ReferenceNo varchar(128),
	@FinalDestination varchar(50),
	@ShippingMark varchar(512),
	@ComDescribe varchar(512),
	@CustomsCompany varchar(60),
	@CustomsBrokerID varchar(10),
	@CustomsBrokerPIC varchar(30),
	@CustomsBrokerTEL varchar(30),
	@CustomsBrokerFAX varchar(30),
	@CustomsBrokerMobile varchar(30),
	@CustomsBrokerEmail varchar(30),
	@CustomsBrokerMsn varchar(30),
	@ClearanceDate smalldatetime,
	@ContainerNum varchar(60),
	@SealNum varchar(60),
	@ContainerSizeID varchar(10),
	@PackTypeID varchar(10),
	@GrossWeight float,
	@Measurement float,
	@Pieces float,
	@BranchID varchar(10),
	@Principal varchar(10),
	@CoPrincipal varchar(10),
	@SettleFlagDate smalldatetime,
	@ConsolStatusID varchar(10),
	@Creator varchar(10),
	@CreateTime smalldatetime,
	@UpdateID varchar(10),
	@UpdateTime smalldatetime,
	@TimeStamp datetime,
	@Memo varchar(512)
AS
INSERT INTO Consol (
	ConsolID, ConsolTypeID, IsBooking, IsDoContainer, IsNofify, IsDischarged, IsDoCustom, IsDoBol,
	IsDoFill, IsTelexRelease, IsDoBalance, IsInvoice, IsAuditing, PayModeID, AgentID, AgentPIC,
	AgentTEL, AgentFAX, AgentMobile, AgentEmail, AgentMsn, CargoID, CargoPIC, CargoTEL, CargoFAX,
	CargoMobile, CargoEmail, CargoMsn, SO, ClosingDate, ETD, ETA, CarrierID, CarrierPIC, CarrierTEL,
	CarrierFAX, CarrierMobile, CarrierEmail, CarrierMsn, ConsolCargoID, ConsolCargoPIC,
	ConsolCargoTEL, ConsolCargoFAX, ConsolCargoMobile, ConsolCargoEmail, ConsolCargoMsn, VesselName,
	ShippingLine, POL, POD, HouseBLNo, MasterBLNo, ReferenceNo, FinalDestination, ShippingMark,
	ComDescribe, CustomsCompany, CustomsBrokerID, CustomsBrokerPIC, CustomsBrokerTEL,
	CustomsBrokerFAX, CustomsBrokerMobile, CustomsBrokerEmail, CustomsBrokerMsn, ClearanceDate,
	ContainerNum, SealNum, ContainerSizeID, PackTypeID, GrossWeight, Measurement, Pieces, BranchID,
	Principal, CoPrincipal, SettleFlagDate, ConsolStatusID, Creator, CreateTime, UpdateID,
	UpdateTime, TimeStamp, Memo)
VALUES (
	@ConsolID, @ConsolTypeID, @IsBooking, @IsDoContainer, @IsNofify, @IsDischarged, @IsDoCustom,
	@IsDoBol, @IsDoFill, @IsTelexRelease, @IsDoBalance, @IsInvoice, @IsAuditing, @PayModeID,
	@AgentID, @AgentPIC, @AgentTEL, @AgentFAX, @AgentMobile, @AgentEmail, @AgentMsn, @CargoID,
	@CargoPIC, @CargoTEL, @CargoFAX, @CargoMobile, @CargoEmail, @CargoMsn, @SO, @ClosingDate, @ETD,
	@ETA, @CarrierID, @CarrierPIC, @CarrierTEL, @CarrierFAX, @CarrierMobile, @CarrierEmail,
	@CarrierMsn, @ConsolCargoID, @ConsolCargoPIC, @ConsolCargoTEL, @ConsolCargoFAX,
	@ConsolCargoMobile, @ConsolCargoEmail, @ConsolCargoMsn, @VesselName, @ShippingLine, @POL, @POD,
	@HouseBLNo, @MasterBLNo, @ReferenceNo, @FinalDestination, @ShippingMark, @ComDescribe,
	@CustomsCompany, @CustomsBrokerID, @CustomsBrokerPIC, @CustomsBrokerTEL, @CustomsBrokerFAX,
	@CustomsBrokerMobile, @CustomsBrokerEmail, @CustomsBrokerMsn, @ClearanceDate, @ContainerNum,
	@SealNum, @ContainerSizeID, @PackTypeID, @GrossWeight, @Measurement, @Pieces, @BranchID,
	@Principal, @CoPrincipal, @SettleFlagDate, @ConsolStatusID, @Creator, @CreateTime, @UpdateID,
	@UpdateTime, @TimeStamp, @Memo);
GO

CREATE PROCEDURE UpdateConsol
	@ConsolID varchar(20),
	@ConsolTypeID varchar(10),
	@IsBooking bit,
	@IsDoContainer bit,
	@IsNofify bit,
	@IsDischarged bit,
	@IsDoCustom bit,
	@IsDoBol bit,
	@IsDoFill bit,
	@IsTelexRelease bit,
	@IsDoBalance bit,
	@IsInvoice bit,
	@IsAuditing bit,
	@PayModeID varchar(10),
	@AgentID varchar(10),
	@AgentPIC varchar(30),
	@AgentTEL varchar(30),
	@AgentFAX varchar(30),
	@AgentMobile varchar(30),
	@AgentEmail varchar(30),
	@AgentMsn varchar(30),
	@CargoID varchar(10),
	@CargoPIC varchar(30),
	@CargoTEL varchar(30),
	@CargoFAX varchar(30),
	@CargoMobile varchar(30),
	@CargoEmail varchar(30),
	@CargoMsn varchar(30),
	@SO varchar(30),
	@ClosingDate smalldatetime,
	@ETD smalldatetime,
	@ETA smalldatetime,
	@CarrierID varchar(10),
	@CarrierPIC varchar(30),
	@CarrierTEL varchar(30),
	@CarrierFAX varchar(30),
	@CarrierMobile varchar(30),
	@CarrierEmail varchar(30),
	@CarrierMsn varchar(30),
	@ConsolCargoID varchar(10),
	@ConsolCargoPIC varchar(30),
	@ConsolCargoTEL varchar(30),
	@ConsolCargoFAX varchar(30),
	@ConsolCargoMobile varchar(30),
	@ConsolCargoEmail varchar(30),
	@ConsolCargoMsn varchar(30),
	@VesselName varchar(30),
	@ShippingLine varchar(30),
	@POL varchar(10),
	@POD varchar(10),
	@HouseBLNo varchar(60),
	@MasterBLNo varchar(20),
	@ReferenceNo varchar(128),
	@FinalDestination varchar(50),
	@ShippingMark varchar(512),
	@ComDescribe varchar(512),
	@CustomsCompany varchar(60),
	@CustomsBrokerID varchar(10),
	@CustomsBrokerPIC varchar(30),
	@CustomsBrokerTEL varchar(30),
	@CustomsBrokerFAX varchar(30),
	@CustomsBrokerMobile varchar(30),
	@CustomsBrokerEmail varchar(30),
	@CustomsBrokerMsn varchar(30),
	@ClearanceDate smalldatetime,
	@ContainerNum varchar(60),
	@SealNum varchar(60),
	@ContainerSizeID varchar(10),
	@PackTypeID varchar(10),
	@GrossWeight float,
	@Measurement float,
	@Pieces float,
	@BranchID varchar(10),
	@Principal varchar(10),
	@CoPrincipal varchar(10),
	@SettleFlagDate smalldatetime,
	@ConsolStatusID varchar(10),
	@Creator varchar(10),
	@CreateTime smalldatetime,
	@UpdateID varchar(10),
	@UpdateTime smalldatetime,
	@TimeStamp datetime,
	@Memo varchar(512)
AS
UPDATE Consol SET
	ConsolTypeID = @ConsolTypeID,
	IsBooking = @IsBooking,
	IsDoContainer = @IsDoContainer,
	IsNofify = @IsNofify,
	IsDischarged = @IsDischarged,
	IsDoCustom = @IsDoCustom,
	IsDoBol = @IsDoBol,
	IsDoFill = @IsDoFill,
	IsTelexRelease = @IsTelexRelease,
	IsDoBalance = @IsDoBalance,
	IsInvoice = @IsInvoice,
	IsAuditing = @IsAuditing,
	PayModeID = @PayModeID,
	AgentID = @AgentID,
	AgentPIC = @AgentPIC,
	AgentTEL = @AgentTEL,
	AgentFAX = @AgentFAX,
	AgentMobile = @AgentMobile,
	AgentEmail = @AgentEmail,
	AgentMsn = @AgentMsn,
	CargoID = @CargoID,
	CargoPIC = @CargoPIC,
	CargoTEL = @CargoTEL,
	CargoFAX = @CargoFAX,
	CargoMobile = @CargoMobile,
	CargoEmail = @CargoEmail,
	CargoMsn = @CargoMsn,
	SO = @SO,
	ClosingDate = @ClosingDate,
	ETD = @ETD,
	ETA = @ETA,
	CarrierID = @CarrierID,
	CarrierPIC = @CarrierPIC,
	CarrierTEL = @CarrierTEL,
	CarrierFAX = @CarrierFAX,
	CarrierMobile = @CarrierMobile,
	CarrierEmail = @CarrierEmail,
	CarrierMsn = @CarrierMsn,
	ConsolCargoID = @ConsolCargoID,
	ConsolCargoPIC = @ConsolCargoPIC,
	ConsolCargoTEL = @ConsolCargoTEL,
	ConsolCargoFAX = @ConsolCargoFAX,
	ConsolCargoMobile = @ConsolCargoMobile,
	ConsolCargoEmail = @ConsolCargoEmail,
	ConsolCargoMsn = @ConsolCargoMsn,
	VesselName = @VesselName,
	ShippingLine = @ShippingLine,
	POL = @POL,
	POD = @POD,
	HouseBLNo = @HouseBLNo,
	MasterBLNo = @MasterBLNo,
	ReferenceNo = @ReferenceNo,
	FinalDestination = @FinalDestination,
	ShippingMark = @ShippingMark,
	ComDescribe = @ComDescribe,
	CustomsCompany = @CustomsCompany,
	CustomsBrokerID = @CustomsBrokerID,
	CustomsBrokerPIC = @CustomsBrokerPIC,
	CustomsBrokerTEL = @CustomsBrokerTEL,
	CustomsBrokerFAX = @CustomsBrokerFAX,
	CustomsBrokerMobile = @CustomsBrokerMobile,
	CustomsBrokerEmail = @CustomsBrokerEmail,
	CustomsBrokerMsn = @CustomsBrokerMsn,
	ClearanceDate = @ClearanceDate,
	ContainerNum = @ContainerNum,
	SealNum = @SealNum,
	ContainerSizeID = @ContainerSizeID,
	PackTypeID = @PackTypeID,
	GrossWeight = @GrossWeight,
	Measurement = @Measurement,
	Pieces = @Pieces,
	BranchID = @BranchID,
	Principal = @Principal,
	CoPrincipal = @CoPrincipal,
	SettleFlagDate = @SettleFlagDate,
	ConsolStatusID = @ConsolStatusID,
	Creator = @Creator,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	TimeStamp = @TimeStamp,
	Memo = @Memo
WHERE ConsolID = @ConsolID;
GO

CREATE PROCEDURE DeleteConsol
	@ConsolID varchar(20)
AS
DELETE FROM Consol WHERE ConsolID = @ConsolID;
GO

-- ConsolBalance

CREATE PROCEDURE GetConsolBalanceByCondition
	@Condition char(2048)
AS
EXEC('SELECT * FROM ConsolBalance WHERE ' + @Condition);
GO

CREATE PROCEDURE GetConsolBalanceByConsolBalanceID
	@ConsolBalanceID char(20)
AS
SELECT * FROM ConsolBalance WHERE ConsolBalanceID = @ConsolBalanceID;
GO

CREATE PROCEDURE InsertConsolBalance
	@ConsolBalanceID char(10),
	@ConsolID char(20),
	@BalanceDirectionID char(10),
	@CoagentID char(10),
	@FeeTypeID char(10),
	@MoneyTypeID char(10),
	@Amount decimal(18, 4),
	@UnitPrice decimal(18, 4),
	@UnitNumber decimal(18, 4),
	@AccountID char(10),
	@BranchID char(10),
	@CreateID char(10),
	@CreateTime smalldatetime,
	@UpdateID char(10),
	@UpdateTime smalldatetime,
	@TimeStamp bigint,
	@BalanceStatusID char(10),
	@Memo char(128)
AS
INSERT INTO ConsolBalance (
	ConsolBalanceID, ConsolID, BalanceDirectionID, CoagentID, FeeTypeID, MoneyTypeID, Amount,
	UnitPrice, UnitNumber, AccountID, BranchID, CreateID, CreateTime, UpdateID, UpdateTime,
	TimeStamp, BalanceStatusID, Memo)
VALUES (
	@ConsolBalanceID, @ConsolID, @BalanceDirectionID, @CoagentID, @FeeTypeID, @MoneyTypeID, @Amount,
	@UnitPrice, @UnitNumber, @AccountID, @BranchID, @CreateID, @CreateTime, @UpdateID, @UpdateTime,
	@TimeStamp, @BalanceStatusID, @Memo);
GO

CREATE PROCEDURE UpdateConsolBalance
	@ConsolBalanceID char(10),
	@ConsolID char(20),
	@BalanceDirectionID char(10),
	@CoagentID char(10),
	@FeeTypeID char(10),
	@MoneyTypeID char(10),
	@Amount decimal(18, 4),
	@UnitPrice decimal(18, 4),
	@UnitNumber decimal(18, 4),
	@AccountID char(10),
	@BranchID char(10),
	@CreateID char(10),
	@CreateTime smalldatetime,
	@UpdateID char(10),
	@UpdateTime smalldatetime,
	@TimeStamp bigint,
	@BalanceStatusID char(10),
	@Memo char(128)
AS
UPDATE ConsolBalance SET
	ConsolID = @ConsolID,
	BalanceDirectionID = @BalanceDirectionID,
	CoagentID = @CoagentID,
	FeeTypeID = @FeeTypeID,
	MoneyTypeID = @MoneyTypeID,
	Amount = @Amount,
	UnitPrice = @UnitPrice,
	UnitNumber = @UnitNumber,
	AccountID = @AccountID,
	BranchID = @BranchID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	TimeStamp = @TimeStamp,
	BalanceStatusID = @BalanceStatusID,
	Memo = @Memo
WHERE ConsolBalanceID = @ConsolBalanceID;
GO

CREATE PROCEDURE DeleteConsolBalance
	@ConsolBalanceID char(20)
AS
DELETE FROM ConsolBalance WHERE ConsolBalanceID = @ConsolBalanceID;
GO

-- ConsolFile

CREATE PROCEDURE GetConsolFileByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM ConsolFile WHERE ' + @Condition);
GO

CREATE PROCEDURE GetConsolFileByConsolFileID
	@ConsolFileID nvarchar(20)
AS
SELECT * FROM ConsolFile WHERE ConsolFileID = @ConsolFileID;
GO

CREATE PROCEDURE InsertConsolFile
	@ConsolFileID nvarchar(10),
	@ConsolID nvarchar(20),
	@JobFileCatalogID nvarchar(10),
	@JobFileTypeID nvarchar(10),
	@FileNo nvarchar(20),
	@FileName nvarchar(50),
	@FileDesc nvarchar(60),
	@FileContent image,
	@TemplateID nvarchar(10),
	@CoagentInterfaceID nvarchar(10),
	@ExternalNo nvarchar(30),
	@ReturnContent image,
	@JobFileStatusID nvarchar(10),
	@JobFileStatusTime smalldatetime,
	@VerifyCode nvarchar(20),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@Memo nvarchar(128)
AS
INSERT INTO ConsolFile (
	ConsolFileID, ConsolID, JobFileCatalogID, JobFileTypeID, FileNo, FileName, FileDesc,
	FileContent, TemplateID, CoagentInterfaceID, ExternalNo, ReturnContent, JobFileStatusID,
	JobFileStatusTime, VerifyCode, Creator, CreateTime, Memo)
VALUES (
	@ConsolFileID, @ConsolID, @JobFileCatalogID, @JobFileTypeID, @FileNo, @FileName, @FileDesc,
	@FileContent, @TemplateID, @CoagentInterfaceID, @ExternalNo, @ReturnContent, @JobFileStatusID,
	@JobFileStatusTime, @VerifyCode, @Creator, @CreateTime, @Memo);
GO

CREATE PROCEDURE UpdateConsolFile
	@ConsolFileID nvarchar(10),
	@ConsolID nvarchar(20),
	@JobFileCatalogID nvarchar(10),
	@JobFileTypeID nvarchar(10),
	@FileNo nvarchar(20),
	@FileName nvarchar(50),
	@FileDesc nvarchar(60),
	@FileContent image,
	@TemplateID nvarchar(10),
	@CoagentInterfaceID nvarchar(10),
	@ExternalNo nvarchar(30),
	@ReturnContent image,
	@JobFileStatusID nvarchar(10),
	@JobFileStatusTime smalldatetime,
	@VerifyCode nvarchar(20),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@Memo nvarchar(128)
AS
UPDATE ConsolFile SET
	ConsolID = @ConsolID,
	JobFileCatalogID = @JobFileCatalogID,
	JobFileTypeID = @JobFileTypeID,
	FileNo = @FileNo,
	FileName = @FileName,
	FileDesc = @FileDesc,
	FileContent = @FileContent,
	TemplateID = @TemplateID,
	CoagentInterfaceID = @CoagentInterfaceID,
	ExternalNo = @ExternalNo,
	ReturnContent = @ReturnContent,
	JobFileStatusID = @JobFileStatusID,
	JobFileStatusTime = @JobFileStatusTime,
	VerifyCode = @VerifyCode,
	Creator = @Creator,
	CreateTime = @CreateTime,
	Memo = @Memo
WHERE ConsolFileID = @ConsolFileID;
GO

CREATE PROCEDURE DeleteConsolFile
	@ConsolFileID nvarchar(20)
AS
DELETE FROM ConsolFile WHERE ConsolFileID = @ConsolFileID;
GO

-- ConsolGoods

CREATE PROCEDURE GetConsolGoodsByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM ConsolGoods WHERE ' + @Condition);
GO

CREATE PROCEDURE GetConsolGoodsByConsolGoodsID
	@ConsolGoodsID nvarchar(20)
AS
SELECT * FROM ConsolGoods WHERE ConsolGoodsID = @ConsolGoodsID;
GO

CREATE PROCEDURE InsertConsolGoods
	@ConsolGoodsID nvarchar(10),
	@ConsolID nvarchar(20),
	@PackTypeID nvarchar(10),
	@ContainerSizeID nvarchar(10),
	@ContainerNumber nvarchar(60),
	@SealNumber nvarchar(60),
	@Piece int,
	@GrossWeight decimal(18, 4),
	@Measurement decimal(18, 4),
	@ConsolTruckID nvarchar(10),
	@HouseBLFileID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO ConsolGoods (
	ConsolGoodsID, ConsolID, PackTypeID, ContainerSizeID, ContainerNumber, SealNumber, Piece,
	GrossWeight, Measurement, ConsolTruckID, HouseBLFileID, Memo)
VALUES (
	@ConsolGoodsID, @ConsolID, @PackTypeID, @ContainerSizeID, @ContainerNumber, @SealNumber, @Piece,
	@GrossWeight, @Measurement, @ConsolTruckID, @HouseBLFileID, @Memo);
GO

CREATE PROCEDURE UpdateConsolGoods
	@ConsolGoodsID nvarchar(10),
	@ConsolID nvarchar(20),
	@PackTypeID nvarchar(10),
	@ContainerSizeID nvarchar(10),
	@ContainerNumber nvarchar(60),
	@SealNumber nvarchar(60),
	@Piece int,
	@GrossWeight decimal(18, 4),
	@Measurement decimal(18, 4),
	@ConsolTruckID nvarchar(10),
	@HouseBLFileID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE ConsolGoods SET
	ConsolID = @ConsolID,
	PackTypeID = @PackTypeID,
	ContainerSizeID = @ContainerSizeID,
	ContainerNumber = @ContainerNumber,
	SealNumber = @SealNumber,
	Piece = @Piece,
	GrossWeight = @GrossWeight,
	Measurement = @Measurement,
	ConsolTruckID = @ConsolTruckID,
	HouseBLFileID = @HouseBLFileID,
	Memo = @Memo
WHERE ConsolGoodsID = @ConsolGoodsID;
GO

CREATE PROCEDURE DeleteConsolGoods
	@ConsolGoodsID nvarchar(20)
AS
DELETE FROM ConsolGoods WHERE ConsolGoodsID = @ConsolGoodsID;
GO

-- ConsolLog

CREATE PROCEDURE GetConsolLogByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM ConsolLog WHERE ' + @Condition);
GO

CREATE PROCEDURE GetConsolLogByConsolLogID
	@ConsolLogID nvarchar(20)
AS
SELECT * FROM ConsolLog WHERE ConsolLogID = @ConsolLogID;
GO

CREATE PROCEDURE InsertConsolLog
	@ConsolLogID nvarchar(20),
	@JobLogTypeID nvarchar(10),
	@ConsolID nvarchar(20),
	@OperateContent nvarchar(512),
	@IsPublic bit,
	@OperateID nvarchar(20),
	@OperateTime datetime,
	@Memo nvarchar(128)
AS
INSERT INTO ConsolLog (
	ConsolLogID, JobLogTypeID, ConsolID, OperateContent, IsPublic, OperateID, OperateTime, Memo)
VALUES (
	@ConsolLogID, @JobLogTypeID, @ConsolID, @OperateContent, @IsPublic, @OperateID, @OperateTime,
	@Memo);
GO

CREATE PROCEDURE UpdateConsolLog
	@ConsolLogID nvarchar(20),
	@JobLogTypeID nvarchar(10),
	@ConsolID nvarchar(20),
	@OperateContent nvarchar(512),
	@IsPublic bit,
	@OperateID nvarchar(20),
	@OperateTime datetime,
	@Memo nvarchar(128)
AS
UPDATE ConsolLog SET
	JobLogTypeID = @JobLogTypeID,
	ConsolID = @ConsolID,
	OperateContent = @OperateContent,
	IsPublic = @IsPublic,
	OperateID = @OperateID,
	OperateTime = @OperateTime,
	Memo = @Memo
WHERE ConsolLogID = @ConsolLogID;
GO

CREATE PROCEDURE DeleteConsolLog
	@ConsolLogID nvarchar(20)
AS
DELETE FROM ConsolLog WHERE ConsolLogID = @ConsolLogID;
GO

-- ConsolTruck

CREATE PROCEDURE GetConsolTruckByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM ConsolTruck WHERE ' + @Condition);
GO

CREATE PROCEDURE GetConsolTruckByConsolTruckID
	@ConsolTruckID nvarchar(20)
AS
SELECT * FROM ConsolTruck WHERE ConsolTruckID = @ConsolTruckID;
GO

CREATE PROCEDURE InsertConsolTruck
	@ConsolTruckID nvarchar(10),
	@ConsolID nvarchar(20),
	@TruckerID nvarchar(10),
	@TruckerPIC nvarchar(30),
	@TruckerTEL nvarchar(30),
	@TruckerFAX nvarchar(30),
	@TruckerMobile nvarchar(30),
	@TruckerEmail nvarchar(30),
	@TruckerMsn nvarchar(30),
	@IsDriverBook bit,
	@TruckingCharge decimal(18, 4),
	@PickupStackID nvarchar(10),
	@DeliveryStackID nvarchar(10),
	@JobTruckStatusID nvarchar(10),
	@TruckFileContent image,
	@TemplateID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@Memo nvarchar(128)
AS
INSERT INTO ConsolTruck (
	ConsolTruckID, ConsolID, TruckerID, TruckerPIC, TruckerTEL, TruckerFAX, TruckerMobile,
	TruckerEmail, TruckerMsn, IsDriverBook, TruckingCharge, PickupStackID, DeliveryStackID,
	JobTruckStatusID, TruckFileContent, TemplateID, Creator, CreateTime, Memo)
VALUES (
	@ConsolTruckID, @ConsolID, @TruckerID, @TruckerPIC, @TruckerTEL, @TruckerFAX, @TruckerMobile,
	@TruckerEmail, @TruckerMsn, @IsDriverBook, @TruckingCharge, @PickupStackID, @DeliveryStackID,
	@JobTruckStatusID, @TruckFileContent, @TemplateID, @Creator, @CreateTime, @Memo);
GO

CREATE PROCEDURE UpdateConsolTruck
	@ConsolTruckID nvarchar(10),
	@ConsolID nvarchar(20),
	@TruckerID nvarchar(10),
	@TruckerPIC nvarchar(30),
	@TruckerTEL nvarchar(30),
	@TruckerFAX nvarchar(30),
	@TruckerMobile nvarchar(30),
	@TruckerEmail nvarchar(30),
	@TruckerMsn nvarchar(30),
	@IsDriverBook bit,
	@TruckingCharge decimal(18, 4),
	@PickupStackID nvarchar(10),
	@DeliveryStackID nvarchar(10),
	@JobTruckStatusID nvarchar(10),
	@TruckFileContent image,
	@TemplateID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@Memo nvarchar(128)
AS
UPDATE ConsolTruck SET
	ConsolID = @ConsolID,
	TruckerID = @TruckerID,
	TruckerPIC = @TruckerPIC,
	TruckerTEL = @TruckerTEL,
	TruckerFAX = @TruckerFAX,
	TruckerMobile = @TruckerMobile,
	TruckerEmail = @TruckerEmail,
	TruckerMsn = @TruckerMsn,
	IsDriverBook = @IsDriverBook,
	TruckingCharge = @TruckingCharge,
	PickupStackID = @PickupStackID,
	DeliveryStackID = @DeliveryStackID,
	JobTruckStatusID = @JobTruckStatusID,
	TruckFileContent = @TruckFileContent,
	TemplateID = @TemplateID,
	Creator = @Creator,
	CreateTime = @CreateTime,
	Memo = @Memo
WHERE ConsolTruckID = @ConsolTruckID;
GO

CREATE PROCEDURE DeleteConsolTruck
	@ConsolTruckID nvarchar(20)
AS
DELETE FROM ConsolTruck WHERE ConsolTruckID = @ConsolTruckID;
GO

-- ConsolTruckPickInfo

CREATE PROCEDURE GetConsolTruckPickInfoByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM ConsolTruckPickInfo WHERE ' + @Condition);
GO

CREATE PROCEDURE GetConsolTruckPickInfoByConsolTruckPickInfoID
	@ConsolTruckPickInfoID nvarchar(20)
AS
SELECT * FROM ConsolTruckPickInfo WHERE ConsolTruckPickInfoID = @ConsolTruckPickInfoID;
GO

CREATE PROCEDURE InsertConsolTruckPickInfo
	@ConsolTruckPickInfoID nvarchar(10),
	@ConsolTruckID nvarchar(10),
	@FactoryName nvarchar(128),
	@FactoryAddress nvarchar(128),
	@PickupTime nvarchar(20),
	@FactoryContact nvarchar(30),
	@FactoryTel nvarchar(20),
	@FactoryFax nvarchar(20),
	@FactoryMobile nvarchar(20),
	@Memo nvarchar(60)
AS
INSERT INTO ConsolTruckPickInfo (
	ConsolTruckPickInfoID, ConsolTruckID, FactoryName, FactoryAddress, PickupTime, FactoryContact,
	FactoryTel, FactoryFax, FactoryMobile, Memo)
VALUES (
	@ConsolTruckPickInfoID, @ConsolTruckID, @FactoryName, @FactoryAddress, @PickupTime,
	@FactoryContact, @FactoryTel, @FactoryFax, @FactoryMobile, @Memo);
GO

CREATE PROCEDURE UpdateConsolTruckPickInfo
	@ConsolTruckPickInfoID nvarchar(10),
	@ConsolTruckID nvarchar(10),
	@FactoryName nvarchar(128),
	@FactoryAddress nvarchar(128),
	@PickupTime nvarchar(20),
	@FactoryContact nvarchar(30),
	@FactoryTel nvarchar(20),
	@FactoryFax nvarchar(20),
	@FactoryMobile nvarchar(20),
	@Memo nvarchar(60)
AS
UPDATE ConsolTruckPickInfo SET
	ConsolTruckID = @ConsolTruckID,
	FactoryName = @FactoryName,
	FactoryAddress = @FactoryAddress,
	PickupTime = @PickupTime,
	FactoryContact = @FactoryContact,
	FactoryTel = @FactoryTel,
	FactoryFax = @FactoryFax,
	FactoryMobile = @FactoryMobile,
	Memo = @Memo
WHERE ConsolTruckPickInfoID = @ConsolTruckPickInfoID;
GO

CREATE PROCEDURE DeleteConsolTruckPickInfo
	@ConsolTruckPickInfoID nvarchar(20)
AS
DELETE FROM ConsolTruckPickInfo WHERE ConsolTruckPickInfoID = @ConsolTruckPickInfoID;
GO

-- EBooking

CREATE PROCEDURE GetEBookingByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM EBooking WHERE ' + @Condition);
GO

CREATE PROCEDURE GetEBookingByEBookingID
	@EBookingID nvarchar(20)
AS
SELECT * FROM EBooking WHERE EBookingID = @EBookingID;
GO

CREATE PROCEDURE InsertEBooking
	@EBookingID nvarchar(10),
	@BranchID nvarchar(10),
	@AcceptMobile nvarchar(30),
	@CustomerName nvarchar(60),
	@CustomerPIC nvarchar(30),
	@CustomerTel nvarchar(30),
	@CustomerFax nvarchar(30),
	@CustomerMobile nvarchar(30),
	@CustomerEmail nvarchar(30),
	@CustomerMsn nvarchar(30),
	@JobMode nvarchar(10),
	@TransitType nvarchar(10),
	@Paymode nvarchar(10),
	@CustomsMode nvarchar(10),
	@TruckMode nvarchar(10),
	@TransitItem nvarchar(10),
	@PickFactoryName nvarchar(128),
	@PickupAddress nvarchar(128),
	@PickupTime datetime,
	@PickupContact nvarchar(30),
	@PickupTel nvarchar(30),
	@PickupMobile nvarchar(30),
	@ShipperInfo nvarchar(128),
	@ConsigneeInfo nvarchar(128),
	@NotifyPartyInfo nvarchar(128),
	@ShippingMark nvarchar(512),
	@ComDescribe nvarchar(512),
	@POL nvarchar(30),
	@POD nvarchar(30),
	@FinalDestination nvarchar(30),
	@ContainerSizeID1 nvarchar(10),
	@ContainerNumber1 int,
	@ContainerSizeID2 nvarchar(10),
	@ContainerNumber2 int,
	@ContainerSizeID3 nvarchar(10),
	@ContainerNumber3 int,
	@Pieces int,
	@PackTypeID nvarchar(10),
	@GrossWeight decimal(18, 4),
	@Measurement decimal(18, 4),
	@Notes nvarchar(512),
	@SaleID nvarchar(10),
	@ProcessID nvarchar(10),
	@ProcessTime datetime,
	@ProcessMemo nvarchar(512),
	@EBookingStatusID nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
INSERT INTO EBooking (
	EBookingID, BranchID, AcceptMobile, CustomerName, CustomerPIC, CustomerTel, CustomerFax,
	CustomerMobile, CustomerEmail, CustomerMsn, JobMode, TransitType, Paymode, CustomsMode,
	TruckMode, TransitItem, PickFactoryName, PickupAddress, PickupTime, PickupContact, PickupTel,
	PickupMobile, ShipperInfo, ConsigneeInfo, NotifyPartyInfo, ShippingMark, ComDescribe, POL, POD,
	FinalDestination, ContainerSizeID1, ContainerNumber1, ContainerSizeID2, ContainerNumber2,
	ContainerSizeID3, ContainerNumber3, Pieces, PackTypeID, GrossWeight, Measurement, Notes, SaleID,
	ProcessID, ProcessTime, ProcessMemo, EBookingStatusID, CreateTime, Memo)
VALUES (
	@EBookingID, @BranchID, @AcceptMobile, @CustomerName, @CustomerPIC, @CustomerTel, @CustomerFax,
	@CustomerMobile, @CustomerEmail, @CustomerMsn, @JobMode, @TransitType, @Paymode, @CustomsMode,
	@TruckMode, @TransitItem, @PickFactoryName, @PickupAddress, @PickupTime, @PickupContact,
	@PickupTel, @PickupMobile, @ShipperInfo, @ConsigneeInfo, @NotifyPartyInfo, @ShippingMark,
	@ComDescribe, @POL, @POD, @FinalDestination, @ContainerSizeID1, @ContainerNumber1,
	@ContainerSizeID2, @ContainerNumber2, @ContainerSizeID3, @ContainerNumber3, @Pieces,
	@PackTypeID, @GrossWeight, @Measurement, @Notes, @SaleID, @ProcessID, @ProcessTime,
	@ProcessMemo, @EBookingStatusID, @CreateTime, @Memo);
GO

CREATE PROCEDURE UpdateEBooking
	@EBookingID nvarchar(10),
	@BranchID nvarchar(10),
	@AcceptMobile nvarchar(30),
	@CustomerName nvarchar(60),
	@CustomerPIC nvarchar(30),
	@CustomerTel nvarchar(30),
	@CustomerFax nvarchar(30),
	@CustomerMobile nvarchar(30),
	@CustomerEmail nvarchar(30),
	@CustomerMsn nvarchar(30),
	@JobMode nvarchar(10),
	@TransitType nvarchar(10),
	@Paymode nvarchar(10),
	@CustomsMode nvarchar(10),
	@TruckMode nvarchar(10),
	@TransitItem nvarchar(10),
	@PickFactoryName nvarchar(128),
	@PickupAddress nvarchar(128),
	@PickupTime datetime,
	@PickupContact nvarchar(30),
	@PickupTel nvarchar(30),
	@PickupMobile nvarchar(30),
	@ShipperInfo nvarchar(128),
	@ConsigneeInfo nvarchar(128),
	@NotifyPartyInfo nvarchar(128),
	@ShippingMark nvarchar(512),
	@ComDescribe nvarchar(512),
	@POL nvarchar(30),
	@POD nvarchar(30),
	@FinalDestination nvarchar(30),
	@ContainerSizeID1 nvarchar(10),
	@ContainerNumber1 int,
	@ContainerSizeID2 nvarchar(10),
	@ContainerNumber2 int,
	@ContainerSizeID3 nvarchar(10),
	@ContainerNumber3 int,
	@Pieces int,
	@PackTypeID nvarchar(10),
	@GrossWeight decimal(18, 4),
	@Measurement decimal(18, 4),
	@Notes nvarchar(512),
	@SaleID nvarchar(10),
	@ProcessID nvarchar(10),
	@ProcessTime datetime,
	@ProcessMemo nvarchar(512),
	@EBookingStatusID nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
UPDATE EBooking SET
	BranchID = @BranchID,
	AcceptMobile = @AcceptMobile,
	CustomerName = @CustomerName,
	CustomerPIC = @CustomerPIC,
	CustomerTel = @CustomerTel,
	CustomerFax = @CustomerFax,
	CustomerMobile = @CustomerMobile,
	CustomerEmail = @CustomerEmail,
	CustomerMsn = @CustomerMsn,
	JobMode = @JobMode,
	TransitType = @TransitType,
	Paymode = @Paymode,
	CustomsMode = @CustomsMode,
	TruckMode = @TruckMode,
	TransitItem = @TransitItem,
	PickFactoryName = @PickFactoryName,
	PickupAddress = @PickupAddress,
	PickupTime = @PickupTime,
	PickupContact = @PickupContact,
	PickupTel = @PickupTel,
	PickupMobile = @PickupMobile,
	ShipperInfo = @ShipperInfo,
	ConsigneeInfo = @ConsigneeInfo,
	NotifyPartyInfo = @NotifyPartyInfo,
	ShippingMark = @ShippingMark,
	ComDescribe = @ComDescribe,
	POL = @POL,
	POD = @POD,
	FinalDestination = @FinalDestination,
	ContainerSizeID1 = @ContainerSizeID1,
	ContainerNumber1 = @ContainerNumber1,
	ContainerSizeID2 = @ContainerSizeID2,
	ContainerNumber2 = @ContainerNumber2,
	ContainerSizeID3 = @ContainerSizeID3,
	ContainerNumber3 = @ContainerNumber3,
	Pieces = @Pieces,
	PackTypeID = @PackTypeID,
	GrossWeight = @GrossWeight,
	Measurement = @Measurement,
	Notes = @Notes,
	SaleID = @SaleID,
	ProcessID = @ProcessID,
	ProcessTime = @ProcessTime,
	ProcessMemo = @ProcessMemo,
	EBookingStatusID = @EBookingStatusID,
	CreateTime = @CreateTime,
	Memo = @Memo
WHERE EBookingID = @EBookingID;
GO

CREATE PROCEDURE DeleteEBooking
	@EBookingID nvarchar(20)
AS
DELETE FROM EBooking WHERE EBookingID = @EBookingID;
GO

-- ExceptionLog

CREATE PROCEDURE GetExceptionLogByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM ExceptionLog WHERE ' + @Condition);
GO

CREATE PROCEDURE GetExceptionLogByExceptionLogID
	@ExceptionLogID nvarchar(20)
AS
SELECT * FROM ExceptionLog WHERE ExceptionLogID = @ExceptionLogID;
GO

CREATE PROCEDURE InsertExceptionLog
	@ExceptionLogID nvarchar(10),
	@CustomerCode nvarchar(30),
	@OperatorID nvarchar(10),
	@Content nvarchar(1024),
	@ClientVersion nvarchar(20),
	@ReportDate smalldatetime,
	@Memo nvarchar(60)
AS
INSERT INTO ExceptionLog (
	ExceptionLogID, CustomerCode, OperatorID, Content, ClientVersion, ReportDate, Memo)
VALUES (
	@ExceptionLogID, @CustomerCode, @OperatorID, @Content, @ClientVersion, @ReportDate, @Memo);
GO

CREATE PROCEDURE UpdateExceptionLog
	@ExceptionLogID nvarchar(10),
	@CustomerCode nvarchar(30),
	@OperatorID nvarchar(10),
	@Content nvarchar(1024),
	@ClientVersion nvarchar(20),
	@ReportDate smalldatetime,
	@Memo nvarchar(60)
AS
UPDATE ExceptionLog SET
	CustomerCode = @CustomerCode,
	OperatorID = @OperatorID,
	Content = @Content,
	ClientVersion = @ClientVersion,
	ReportDate = @ReportDate,
	Memo = @Memo
WHERE ExceptionLogID = @ExceptionLogID;
GO

CREATE PROCEDURE DeleteExceptionLog
	@ExceptionLogID nvarchar(20)
AS
DELETE FROM ExceptionLog WHERE ExceptionLogID = @ExceptionLogID;
GO

-- ExchangeRate

CREATE PROCEDURE GetExchangeRateByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM ExchangeRate WHERE ' + @Condition);
GO

CREATE PROCEDURE GetExchangeRateByExchangeRateID
	@ExchangeRateID nvarchar(20)
AS
SELECT * FROM ExchangeRate WHERE ExchangeRateID = @ExchangeRateID;
GO

CREATE PROCEDURE InsertExchangeRate
	@ExchangeRateID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@ExchangeRate decimal(18, 4),
	@EffTime smalldatetime,
	@ExpTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@Memo nvarchar(60)
AS
INSERT INTO ExchangeRate (
	ExchangeRateID, MoneyTypeID, ExchangeRate, EffTime, ExpTime, UpdateID, UpdateTime, Memo)
VALUES (
	@ExchangeRateID, @MoneyTypeID, @ExchangeRate, @EffTime, @ExpTime, @UpdateID, @UpdateTime, @Memo);
GO

CREATE PROCEDURE UpdateExchangeRate
	@ExchangeRateID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@ExchangeRate decimal(18, 4),
	@EffTime smalldatetime,
	@ExpTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@Memo nvarchar(60)
AS
UPDATE ExchangeRate SET
	MoneyTypeID = @MoneyTypeID,
	ExchangeRate = @ExchangeRate,
	EffTime = @EffTime,
	ExpTime = @ExpTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	Memo = @Memo
WHERE ExchangeRateID = @ExchangeRateID;
GO

CREATE PROCEDURE DeleteExchangeRate
	@ExchangeRateID nvarchar(20)
AS
DELETE FROM ExchangeRate WHERE ExchangeRateID = @ExchangeRateID;
GO

-- FileConfig

CREATE PROCEDURE GetFileConfigByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM FileConfig WHERE ' + @Condition);
GO

CREATE PROCEDURE GetFileConfigByFileConfigID
	@FileConfigID nvarchar(20)
AS
SELECT * FROM FileConfig WHERE FileConfigID = @FileConfigID;
GO

CREATE PROCEDURE InsertFileConfig
	@FileConfigID nvarchar(10),
	@FileTypeID nvarchar(10),
	@FileItemCatalogID nvarchar(10),
	@FileItemName nvarchar(20),
	@Attribute1 nvarchar(20),
	@Attribute2 nvarchar(20),
	@Memo nvarchar(60)
AS
INSERT INTO FileConfig (
	FileConfigID, FileTypeID, FileItemCatalogID, FileItemName, Attribute1, Attribute2, Memo)
VALUES (
	@FileConfigID, @FileTypeID, @FileItemCatalogID, @FileItemName, @Attribute1, @Attribute2, @Memo);
GO

CREATE PROCEDURE UpdateFileConfig
	@FileConfigID nvarchar(10),
	@FileTypeID nvarchar(10),
	@FileItemCatalogID nvarchar(10),
	@FileItemName nvarchar(20),
	@Attribute1 nvarchar(20),
	@Attribute2 nvarchar(20),
	@Memo nvarchar(60)
AS
UPDATE FileConfig SET
	FileTypeID = @FileTypeID,
	FileItemCatalogID = @FileItemCatalogID,
	FileItemName = @FileItemName,
	Attribute1 = @Attribute1,
	Attribute2 = @Attribute2,
	Memo = @Memo
WHERE FileConfigID = @FileConfigID;
GO

CREATE PROCEDURE DeleteFileConfig
	@FileConfigID nvarchar(20)
AS
DELETE FROM FileConfig WHERE FileConfigID = @FileConfigID;
GO

-- FinanceSystemType

CREATE PROCEDURE GetFinanceSystemTypeByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM FinanceSystemType WHERE ' + @Condition);
GO

CREATE PROCEDURE GetFinanceSystemTypeByFinanceSystemTypeID
	@FinanceSystemTypeID nvarchar(20)
AS
SELECT * FROM FinanceSystemType WHERE FinanceSystemTypeID = @FinanceSystemTypeID;
GO

CREATE PROCEDURE InsertFinanceSystemType
	@FinanceSystemTypeID nvarchar(10),
	@FinanceSystemTypeDefCN nvarchar(30),
	@FinanceSystemTypeDefEN nvarchar(30),
	@FinanceSystemTypeDefBIG nvarchar(30),
	@DataSetName nvarchar(128),
	@VoucherFileName nvarchar(128),
	@Memo nvarchar(128)
AS
INSERT INTO FinanceSystemType (
	FinanceSystemTypeID, FinanceSystemTypeDefCN, FinanceSystemTypeDefEN, FinanceSystemTypeDefBIG,
	DataSetName, VoucherFileName, Memo)
VALUES (
	@FinanceSystemTypeID, @FinanceSystemTypeDefCN, @FinanceSystemTypeDefEN,
	@FinanceSystemTypeDefBIG, @DataSetName, @VoucherFileName, @Memo);
GO

CREATE PROCEDURE UpdateFinanceSystemType
	@FinanceSystemTypeID nvarchar(10),
	@FinanceSystemTypeDefCN nvarchar(30),
	@FinanceSystemTypeDefEN nvarchar(30),
	@FinanceSystemTypeDefBIG nvarchar(30),
	@DataSetName nvarchar(128),
	@VoucherFileName nvarchar(128),
	@Memo nvarchar(128)
AS
UPDATE FinanceSystemType SET
	FinanceSystemTypeDefCN = @FinanceSystemTypeDefCN,
	FinanceSystemTypeDefEN = @FinanceSystemTypeDefEN,
	FinanceSystemTypeDefBIG = @FinanceSystemTypeDefBIG,
	DataSetName = @DataSetName,
	VoucherFileName = @VoucherFileName,
	Memo = @Memo
WHERE FinanceSystemTypeID = @FinanceSystemTypeID;
GO

CREATE PROCEDURE DeleteFinanceSystemType
	@FinanceSystemTypeID nvarchar(20)
AS
DELETE FROM FinanceSystemType WHERE FinanceSystemTypeID = @FinanceSystemTypeID;
GO

-- FTContainerNumber

CREATE PROCEDURE GetFTContainerNumberByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM FTContainerNumber WHERE ' + @Condition);
GO

CREATE PROCEDURE GetFTContainerNumberByFTContainerNumberID
	@FTContainerNumberID nvarchar(20)
AS
SELECT * FROM FTContainerNumber WHERE FTContainerNumberID = @FTContainerNumberID;
GO

CREATE PROCEDURE InsertFTContainerNumber
	@FTContainerNumberID nvarchar(10),
	@FTContainerNumber nvarchar(20),
	@FTContainerSize nvarchar(10),
	@FTJobID nvarchar(20),
	@Memo nvarchar(128)
AS
INSERT INTO FTContainerNumber (
	FTContainerNumberID, FTContainerNumber, FTContainerSize, FTJobID, Memo)
VALUES (
	@FTContainerNumberID, @FTContainerNumber, @FTContainerSize, @FTJobID, @Memo);
GO

CREATE PROCEDURE UpdateFTContainerNumber
	@FTContainerNumberID nvarchar(10),
	@FTContainerNumber nvarchar(20),
	@FTContainerSize nvarchar(10),
	@FTJobID nvarchar(20),
	@Memo nvarchar(128)
AS
UPDATE FTContainerNumber SET
	FTContainerNumber = @FTContainerNumber,
	FTContainerSize = @FTContainerSize,
	FTJobID = @FTJobID,
	Memo = @Memo
WHERE FTContainerNumberID = @FTContainerNumberID;
GO

CREATE PROCEDURE DeleteFTContainerNumber
	@FTContainerNumberID nvarchar(20)
AS
DELETE FROM FTContainerNumber WHERE FTContainerNumberID = @FTContainerNumberID;
GO

-- FTJob

CREATE PROCEDURE GetFTJobByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM FTJob WHERE ' + @Condition);
GO

CREATE PROCEDURE GetFTJobByFTJobID
	@FTJobID nvarchar(20)
AS
SELECT * FROM FTJob WHERE FTJobID = @FTJobID;
GO

CREATE PROCEDURE InsertFTJob
	@FTJobID nvarchar(20),
	@FTJobModeID nvarchar(10),
	@IsOrder bit,
	@IsOrderGoods bit,
	@IsOrderShip bit,
	@IsGoodsArrive bit,
	@IsCustoms bit,
	@CustomerID nvarchar(10),
	@CustomerPIC nvarchar(30),
	@CustomerTEL nvarchar(30),
	@CustomerFAX nvarchar(30),
	@CustomerMobile nvarchar(30),
	@CustomerEmail nvarchar(30),
	@CustomerMsn nvarchar(30),
	@SellerID nvarchar(10),
	@SellerPIC nvarchar(30),
	@SellerTEL nvarchar(30),
	@SellerFAX nvarchar(30),
	@SellerMobile nvarchar(30),
	@SellerEmail nvarchar(30),
	@SellerMsn nvarchar(30),
	@CarrierID nvarchar(10),
	@CarrierPIC nvarchar(30),
	@CarrierTEL nvarchar(30),
	@CarrierFAX nvarchar(30),
	@CarrierMobile nvarchar(30),
	@CarrierEmail nvarchar(30),
	@CarrierMsn nvarchar(30),
	@GoodsName nvarchar(50),
	@ContainerVolume nvarchar(30),
	@Weight decimal(18, 4),
	@UnitPrice decimal(18, 4),
	@TotalValue decimal(18, 4),
	@AgentFee decimal(18, 4),
	@FTTransitItemID nvarchar(10),
	@FTPayModeID nvarchar(10),
	@NOD int,
	@ActiveTime smalldatetime,
	@GetDeedTime smalldatetime,
	@ETD smalldatetime,
	@ETA smalldatetime,
	@DeliveryTime smalldatetime,
	@ContractNumber nvarchar(30),
	@UnderwriteTime smalldatetime,
	@Spec nvarchar(50),
	@StartingPort nvarchar(10),
	@NonContainerDate smalldatetime,
	@NonStackDate smalldatetime,
	@Destination nvarchar(10),
	@FTTransitModeID nvarchar(10),
	@Attentions nvarchar(256),
	@Quality nvarchar(256),
	@Packing nvarchar(256),
	@ReferNumber1 nvarchar(50),
	@ReferNumber2 nvarchar(50),
	@BankID nvarchar(10),
	@InsureCompanyID nvarchar(10),
	@InsureNumber nvarchar(50),
	@InsureMoneyType nvarchar(10),
	@InsureFee decimal(18, 4),
	@CustomsID nvarchar(10),
	@CustomsNumber nvarchar(50),
	@CheckNumber nvarchar(50),
	@CustomsTime smalldatetime,
	@TariffTime smalldatetime,
	@FTFeeModeID nvarchar(10),
	@FeeType1 nvarchar(10),
	@FeeType2 nvarchar(10),
	@FeeType3 nvarchar(10),
	@FeeType4 nvarchar(10),
	@BranchID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@FTJobStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO FTJob (
	FTJobID, FTJobModeID, IsOrder, IsOrderGoods, IsOrderShip, IsGoodsArrive, IsCustoms, CustomerID,
	CustomerPIC, CustomerTEL, CustomerFAX, CustomerMobile, CustomerEmail, CustomerMsn, SellerID,
	SellerPIC, SellerTEL, SellerFAX, SellerMobile, SellerEmail, SellerMsn, CarrierID, CarrierPIC,
	CarrierTEL, CarrierFAX, CarrierMobile, CarrierEmail, CarrierMsn, GoodsName, ContainerVolume,
	Weight, UnitPrice, TotalValue, AgentFee, FTTransitItemID, FTPayModeID, NOD, ActiveTime,
	GetDeedTime, ETD, ETA, DeliveryTime, ContractNumber, UnderwriteTime, Spec, StartingPort,
	NonContainerDate, NonStackDate, Destination, FTTransitModeID, Attentions, Quality, Packing,
	ReferNumber1, ReferNumber2, BankID, InsureCompanyID, InsureNumber, InsureMoneyType, InsureFee,
	CustomsID, CustomsNumber, CheckNumber, CustomsTime, TariffTime, FTFeeModeID, FeeType1, FeeType2,
	FeeType3, FeeType4, BranchID, Creator, CreateTime, FTJobStatusID, Memo)
VALUES (
	@FTJobID, @FTJobModeID, @IsOrder, @IsOrderGoods, @IsOrderShip, @IsGoodsArrive, @IsCustoms,
	@CustomerID, @CustomerPIC, @CustomerTEL, @CustomerFAX, @CustomerMobile, @CustomerEmail,
	@CustomerMsn, @SellerID, @SellerPIC, @SellerTEL, @SellerFAX, @SellerMobile, @SellerEmail,
	@SellerMsn, @CarrierID, @CarrierPIC, @CarrierTEL, @CarrierFAX, @CarrierMobile, @CarrierEmail,
	@CarrierMsn, @GoodsName, @ContainerVolume, @Weight, @UnitPrice, @TotalValue, @AgentFee,
	@FTTransitItemID, @FTPayModeID, @NOD, @ActiveTime, @GetDeedTime, @ETD, @ETA, @DeliveryTime,
	@ContractNumber, @UnderwriteTime, @Spec, @StartingPort, @NonContainerDate, @NonStackDate,
	@Destination, @FTTransitModeID, @Attentions, @Quality, @Packing, @ReferNumber1, @ReferNumber2,
	@BankID, @InsureCompanyID, @InsureNumber, @InsureMoneyType, @InsureFee, @CustomsID,
	@CustomsNumber, @CheckNumber, @CustomsTime, @TariffTime, @FTFeeModeID, @FeeType1, @FeeType2,
	@FeeType3, @FeeType4, @BranchID, @Creator, @CreateTime, @FTJobStatusID, @Memo);
GO

CREATE PROCEDURE UpdateFTJob
	@FTJobID nvarchar(20),
	@FTJobModeID nvarchar(10),
	@IsOrder bit,
	@IsOrderGoods bit,
	@IsOrderShip bit,
	@IsGoodsArrive bit,
	@IsCustoms bit,
	@CustomerID nvarchar(10),
	@CustomerPIC nvarchar(30),
	@CustomerTEL nvarchar(30),
	@CustomerFAX nvarchar(30),
	@CustomerMobile nvarchar(30),
	@CustomerEmail nvarchar(30),
	@CustomerMsn nvarchar(30),
	@SellerID nvarchar(10),
	@SellerPIC nvarchar(30),
	@SellerTEL nvarchar(30),
	@SellerFAX nvarchar(30),
	@SellerMobile nvarchar(30),
	@SellerEmail nvarchar(30),
	@SellerMsn nvarchar(30),
	@CarrierID nvarchar(10),
	@CarrierPIC nvarchar(30),
	@CarrierTEL nvarchar(30),
	@CarrierFAX nvarchar(30),
	@CarrierMobile nvarchar(30),
	@CarrierEmail nvarchar(30),
	@CarrierMsn nvarchar(30),
	@GoodsName nvarchar(50),
	@ContainerVolume nvarchar(30),
	@Weight decimal(18, 4),
	@UnitPrice decimal(18, 4),
	@TotalValue decimal(18, 4),
	@AgentFee decimal(18, 4),
	@FTTransitItemID nvarchar(10),
	@FTPayModeID nvarchar(10),
	@NOD int,
	@ActiveTime smalldatetime,
	@GetDeedTime smalldatetime,
	@ETD smalldatetime,
	@ETA smalldatetime,
	@DeliveryTime smalldatetime,
	@ContractNumber nvarchar(30),
	@UnderwriteTime smalldatetime,
	@Spec nvarchar(50),
	@StartingPort nvarchar(10),
	@NonContainerDate smalldatetime,
	@NonStackDate smalldatetime,
	@Destination nvarchar(10),
	@FTTransitModeID nvarchar(10),
	@Attentions nvarchar(256),
	@Quality nvarchar(256),
	@Packing nvarchar(256),
	@ReferNumber1 nvarchar(50),
	@ReferNumber2 nvarchar(50),
	@BankID nvarchar(10),
	@InsureCompanyID nvarchar(10),
	@InsureNumber nvarchar(50),
	@InsureMoneyType nvarchar(10),
	@InsureFee decimal(18, 4),
	@CustomsID nvarchar(10),
	@CustomsNumber nvarchar(50),
	@CheckNumber nvarchar(50),
	@CustomsTime smalldatetime,
	@TariffTime smalldatetime,
	@FTFeeModeID nvarchar(10),
	@FeeType1 nvarchar(10),
	@FeeType2 nvarchar(10),
	@FeeType3 nvarchar(10),
	@FeeType4 nvarchar(10),
	@BranchID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@FTJobStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE FTJob SET
	FTJobModeID = @FTJobModeID,
	IsOrder = @IsOrder,
	IsOrderGoods = @IsOrderGoods,
	IsOrderShip = @IsOrderShip,
	IsGoodsArrive = @IsGoodsArrive,
	IsCustoms = @IsCustoms,
	CustomerID = @CustomerID,
	CustomerPIC = @CustomerPIC,
	CustomerTEL = @CustomerTEL,
	CustomerFAX = @CustomerFAX,
	CustomerMobile = @CustomerMobile,
	CustomerEmail = @CustomerEmail,
	CustomerMsn = @CustomerMsn,
	SellerID = @SellerID,
	SellerPIC = @SellerPIC,
	SellerTEL = @SellerTEL,
	SellerFAX = @SellerFAX,
	SellerMobile = @SellerMobile,
	SellerEmail = @SellerEmail,
	SellerMsn = @SellerMsn,
	CarrierID = @CarrierID,
	CarrierPIC = @CarrierPIC,
	CarrierTEL = @CarrierTEL,
	CarrierFAX = @CarrierFAX,
	CarrierMobile = @CarrierMobile,
	CarrierEmail = @CarrierEmail,
	CarrierMsn = @CarrierMsn,
	GoodsName = @GoodsName,
	ContainerVolume = @ContainerVolume,
	Weight = @Weight,
	UnitPrice = @UnitPrice,
	TotalValue = @TotalValue,
	AgentFee = @AgentFee,
	FTTransitItemID = @FTTransitItemID,
	FTPayModeID = @FTPayModeID,
	NOD = @NOD,
	ActiveTime = @ActiveTime,
	GetDeedTime = @GetDeedTime,
	ETD = @ETD,
	ETA = @ETA,
	DeliveryTime = @DeliveryTime,
	ContractNumber = @ContractNumber,
	UnderwriteTime = @UnderwriteTime,
	Spec = @Spec,
	StartingPort = @StartingPort,
	NonContainerDate = @NonContainerDate,
	NonStackDate = @NonStackDate,
	Destination = @Destination,
	FTTransitModeID = @FTTransitModeID,
	Attentions = @Attentions,
	Quality = @Quality,
	Packing = @Packing,
	ReferNumber1 = @ReferNumber1,
	ReferNumber2 = @ReferNumber2,
	BankID = @BankID,
	InsureCompanyID = @InsureCompanyID,
	InsureNumber = @InsureNumber,
	InsureMoneyType = @InsureMoneyType,
	InsureFee = @InsureFee,
	CustomsID = @CustomsID,
	CustomsNumber = @CustomsNumber,
	CheckNumber = @CheckNumber,
	CustomsTime = @CustomsTime,
	TariffTime = @TariffTime,
	FTFeeModeID = @FTFeeModeID,
	FeeType1 = @FeeType1,
	FeeType2 = @FeeType2,
	FeeType3 = @FeeType3,
	FeeType4 = @FeeType4,
	BranchID = @BranchID,
	Creator = @Creator,
	CreateTime = @CreateTime,
	FTJobStatusID = @FTJobStatusID,
	Memo = @Memo
WHERE FTJobID = @FTJobID;
GO

CREATE PROCEDURE DeleteFTJob
	@FTJobID nvarchar(20)
AS
DELETE FROM FTJob WHERE FTJobID = @FTJobID;
GO

-- FTJobBalance

CREATE PROCEDURE GetFTJobBalanceByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM FTJobBalance WHERE ' + @Condition);
GO

CREATE PROCEDURE GetFTJobBalanceByFTJobBalanceID
	@FTJobBalanceID nvarchar(20)
AS
SELECT * FROM FTJobBalance WHERE FTJobBalanceID = @FTJobBalanceID;
GO

CREATE PROCEDURE InsertFTJobBalance
	@FTJobBalanceID nvarchar(10),
	@FTJobID nvarchar(20),
	@BalanceDirectionID nvarchar(10),
	@CoagentID nvarchar(10),
	@FTFeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@AccountID nvarchar(10),
	@Auditor nvarchar(10),
	@IsAuditing bit,
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@BalanceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO FTJobBalance (
	FTJobBalanceID, FTJobID, BalanceDirectionID, CoagentID, FTFeeTypeID, MoneyTypeID, Amount,
	AccountID, Auditor, IsAuditing, BranchID, CreateID, CreateTime, UpdateID, UpdateTime,
	BalanceStatusID, Memo)
VALUES (
	@FTJobBalanceID, @FTJobID, @BalanceDirectionID, @CoagentID, @FTFeeTypeID, @MoneyTypeID, @Amount,
	@AccountID, @Auditor, @IsAuditing, @BranchID, @CreateID, @CreateTime, @UpdateID, @UpdateTime,
	@BalanceStatusID, @Memo);
GO

CREATE PROCEDURE UpdateFTJobBalance
	@FTJobBalanceID nvarchar(10),
	@FTJobID nvarchar(20),
	@BalanceDirectionID nvarchar(10),
	@CoagentID nvarchar(10),
	@FTFeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@AccountID nvarchar(10),
	@Auditor nvarchar(10),
	@IsAuditing bit,
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@BalanceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE FTJobBalance SET
	FTJobID = @FTJobID,
	BalanceDirectionID = @BalanceDirectionID,
	CoagentID = @CoagentID,
	FTFeeTypeID = @FTFeeTypeID,
	MoneyTypeID = @MoneyTypeID,
	Amount = @Amount,
	AccountID = @AccountID,
	Auditor = @Auditor,
	IsAuditing = @IsAuditing,
	BranchID = @BranchID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	BalanceStatusID = @BalanceStatusID,
	Memo = @Memo
WHERE FTJobBalanceID = @FTJobBalanceID;
GO

CREATE PROCEDURE DeleteFTJobBalance
	@FTJobBalanceID nvarchar(20)
AS
DELETE FROM FTJobBalance WHERE FTJobBalanceID = @FTJobBalanceID;
GO

-- Fund

CREATE PROCEDURE GetFundByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM Fund WHERE ' + @Condition);
GO

CREATE PROCEDURE GetFundByFundID
	@FundID nvarchar(20)
AS
SELECT * FROM Fund WHERE FundID = @FundID;
GO

CREATE PROCEDURE InsertFund
	@FundID nvarchar(10),
	@CoagentID nvarchar(10),
	@BalanceDirectionID nvarchar(10),
	@FundDate smalldatetime,
	@BranchBankID nvarchar(10),
	@FundMoneyTypeID nvarchar(10),
	@FundAmount decimal(18, 4),
	@FactAmount decimal(18, 4),
	@BankCommision decimal(18, 4),
	@CommisionBankID nvarchar(10),
	@CommisionMoneyTypeID nvarchar(10),
	@PrePayAmount decimal(18, 4),
	@ExportID nvarchar(10),
	@IsExport bit,
	@FundTypeID nvarchar(10),
	@CheckNo nvarchar(30),
	@VoucherNumber nvarchar(20),
	@M1FundAmountRMB decimal(18, 4),
	@M1FundAmountHKD decimal(18, 4),
	@M1FundAmountUSD decimal(18, 4),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@JobIDInfo nvarchar(128),
	@IsConfirmed bit,
	@ConfirmOp nvarchar(10),
	@ConfirmDate smalldatetime,
	@BranchID nvarchar(10),
	@AccountBranchID nvarchar(10),
	@FundStatusID nvarchar(10),
	@TimeStamp timestamp,
	@Memo nvarchar(128)
AS
INSERT INTO Fund (
	FundID, CoagentID, BalanceDirectionID, FundDate, BranchBankID, FundMoneyTypeID, FundAmount,
	FactAmount, BankCommision, CommisionBankID, CommisionMoneyTypeID, PrePayAmount, ExportID,
	IsExport, FundTypeID, CheckNo, VoucherNumber, M1FundAmountRMB, M1FundAmountHKD, M1FundAmountUSD,
	CreateID, CreateTime, JobIDInfo, IsConfirmed, ConfirmOp, ConfirmDate, BranchID, AccountBranchID,
	FundStatusID, Memo)
VALUES (
	@FundID, @CoagentID, @BalanceDirectionID, @FundDate, @BranchBankID, @FundMoneyTypeID,
	@FundAmount, @FactAmount, @BankCommision, @CommisionBankID, @CommisionMoneyTypeID,
	@PrePayAmount, @ExportID, @IsExport, @FundTypeID, @CheckNo, @VoucherNumber, @M1FundAmountRMB,
	@M1FundAmountHKD, @M1FundAmountUSD, @CreateID, @CreateTime, @JobIDInfo, @IsConfirmed,
	@ConfirmOp, @ConfirmDate, @BranchID, @AccountBranchID, @FundStatusID, @Memo);
GO

CREATE PROCEDURE UpdateFund
	@FundID nvarchar(10),
	@CoagentID nvarchar(10),
	@BalanceDirectionID nvarchar(10),
	@FundDate smalldatetime,
	@BranchBankID nvarchar(10),
	@FundMoneyTypeID nvarchar(10),
	@FundAmount decimal(18, 4),
	@FactAmount decimal(18, 4),
	@BankCommision decimal(18, 4),
	@CommisionBankID nvarchar(10),
	@CommisionMoneyTypeID nvarchar(10),
	@PrePayAmount decimal(18, 4),
	@ExportID nvarchar(10),
	@IsExport bit,
	@FundTypeID nvarchar(10),
	@CheckNo nvarchar(30),
	@VoucherNumber nvarchar(20),
	@M1FundAmountRMB decimal(18, 4),
	@M1FundAmountHKD decimal(18, 4),
	@M1FundAmountUSD decimal(18, 4),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@JobIDInfo nvarchar(128),
	@IsConfirmed bit,
	@ConfirmOp nvarchar(10),
	@ConfirmDate smalldatetime,
	@BranchID nvarchar(10),
	@AccountBranchID nvarchar(10),
	@FundStatusID nvarchar(10),
	@TimeStamp timestamp,
	@Memo nvarchar(128)
AS
UPDATE Fund SET
	CoagentID = @CoagentID,
	BalanceDirectionID = @BalanceDirectionID,
	FundDate = @FundDate,
	BranchBankID = @BranchBankID,
	FundMoneyTypeID = @FundMoneyTypeID,
	FundAmount = @FundAmount,
	FactAmount = @FactAmount,
	BankCommision = @BankCommision,
	CommisionBankID = @CommisionBankID,
	CommisionMoneyTypeID = @CommisionMoneyTypeID,
	PrePayAmount = @PrePayAmount,
	ExportID = @ExportID,
	IsExport = @IsExport,
	FundTypeID = @FundTypeID,
	CheckNo = @CheckNo,
	VoucherNumber = @VoucherNumber,
	M1FundAmountRMB = @M1FundAmountRMB,
	M1FundAmountHKD = @M1FundAmountHKD,
	M1FundAmountUSD = @M1FundAmountUSD,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	JobIDInfo = @JobIDInfo,
	IsConfirmed = @IsConfirmed,
	ConfirmOp = @ConfirmOp,
	ConfirmDate = @ConfirmDate,
	BranchID = @BranchID,
	AccountBranchID = @AccountBranchID,
	FundStatusID = @FundStatusID,
	Memo = @Memo
WHERE FundID = @FundID;
GO

CREATE PROCEDURE DeleteFund
	@FundID nvarchar(20)
AS
DELETE FROM Fund WHERE FundID = @FundID;
GO

-- HelperCode

CREATE PROCEDURE GetHelperCodeByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM HelperCode WHERE ' + @Condition);
GO

CREATE PROCEDURE GetHelperCodeByHelperCodeID
	@HelperCodeID nvarchar(20)
AS
SELECT * FROM HelperCode WHERE HelperCodeID = @HelperCodeID;
GO

CREATE PROCEDURE InsertHelperCode
	@HelperCodeID nvarchar(10),
	@HelperCodeTypeID nvarchar(10),
	@HelperCodeName nvarchar(60),
	@Memo nvarchar(60)
AS
INSERT INTO HelperCode (
	HelperCodeID, HelperCodeTypeID, HelperCodeName, Memo)
VALUES (
	@HelperCodeID, @HelperCodeTypeID, @HelperCodeName, @Memo);
GO

CREATE PROCEDURE UpdateHelperCode
	@HelperCodeID nvarchar(10),
	@HelperCodeTypeID nvarchar(10),
	@HelperCodeName nvarchar(60),
	@Memo nvarchar(60)
AS
UPDATE HelperCode SET
	HelperCodeTypeID = @HelperCodeTypeID,
	HelperCodeName = @HelperCodeName,
	Memo = @Memo
WHERE HelperCodeID = @HelperCodeID;
GO

CREATE PROCEDURE DeleteHelperCode
	@HelperCodeID nvarchar(20)
AS
DELETE FROM HelperCode WHERE HelperCodeID = @HelperCodeID;
GO

-- HKEBalance

CREATE PROCEDURE GetHKEBalanceByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM HKEBalance WHERE ' + @Condition);
GO

CREATE PROCEDURE GetHKEBalanceByHKEBalanceID
	@HKEBalanceID nvarchar(20)
AS
SELECT * FROM HKEBalance WHERE HKEBalanceID = @HKEBalanceID;
GO

CREATE PROCEDURE InsertHKEBalance
	@HKEBalanceID nvarchar(10),
	@HKEOrderID nvarchar(20),
	@Seq int,
	@BalanceDirectionID nvarchar(10),
	@CoagentID nvarchar(10),
	@HKEFeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@AccountID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@TimeStamp timestamp,
	@BalanceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO HKEBalance (
	HKEBalanceID, HKEOrderID, Seq, BalanceDirectionID, CoagentID, HKEFeeTypeID, MoneyTypeID, Amount,
	AccountID, BranchID, CreateID, CreateTime, UpdateID, UpdateTime, BalanceStatusID, Memo)
VALUES (
	@HKEBalanceID, @HKEOrderID, @Seq, @BalanceDirectionID, @CoagentID, @HKEFeeTypeID, @MoneyTypeID,
	@Amount, @AccountID, @BranchID, @CreateID, @CreateTime, @UpdateID, @UpdateTime,
	@BalanceStatusID, @Memo);
GO

CREATE PROCEDURE UpdateHKEBalance
	@HKEBalanceID nvarchar(10),
	@HKEOrderID nvarchar(20),
	@Seq int,
	@BalanceDirectionID nvarchar(10),
	@CoagentID nvarchar(10),
	@HKEFeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@AccountID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@TimeStamp timestamp,
	@BalanceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE HKEBalance SET
	HKEOrderID = @HKEOrderID,
	Seq = @Seq,
	BalanceDirectionID = @BalanceDirectionID,
	CoagentID = @CoagentID,
	HKEFeeTypeID = @HKEFeeTypeID,
	MoneyTypeID = @MoneyTypeID,
	Amount = @Amount,
	AccountID = @AccountID,
	BranchID = @BranchID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	BalanceStatusID = @BalanceStatusID,
	Memo = @Memo
WHERE HKEBalanceID = @HKEBalanceID;
GO

CREATE PROCEDURE DeleteHKEBalance
	@HKEBalanceID nvarchar(20)
AS
DELETE FROM HKEBalance WHERE HKEBalanceID = @HKEBalanceID;
GO

-- HKEDispatch

CREATE PROCEDURE GetHKEDispatchByCondition
	@Condition varchar(2048)
AS
EXEC('SELECT * FROM HKEDispatch WHERE ' + @Condition);
GO

CREATE PROCEDURE GetHKEDispatchByHKEDispatchID
	@HKEDispatchID varchar(20)
AS
SELECT * FROM HKEDispatch WHERE HKEDispatchID = @HKEDispatchID;
GO

CREATE PROCEDURE InsertHKEDispatch
	@HKEDispatchID varchar(20),
	@DispatchTime datetime,
	@DispatchOrder varchar(20),
	@BeginPlaceID varchar(10),
	@DeliveryPlaceID varchar(10),
	@HKETruckID varchar(10),
	@HKEDriverName varchar(30),
	@HKEDriverTel varchar(30),
	@UnloadPlace varchar(50),
	@TotalPieces varchar(20),
	@TotalGrossWeight varchar(20),
	@TotalMeasurement varchar(20),
	@HKEDispatchStatusID varchar(10),
	@Creator varchar(10),
	@CreateTime datetime,
	@BranchID varchar(10),
	@Updater varchar(10),
	@UpdateTime datetime,
	@Memo varchar(128)
AS
INSERT INTO HKEDispatch (
	HKEDispatchID, DispatchTime, DispatchOrder, BeginPlaceID, DeliveryPlaceID, HKETruckID,
	HKEDriverName, HKEDriverTel, UnloadPlace, TotalPieces, TotalGrossWeight, TotalMeasurement,
	HKEDispatchStatusID, Creator, CreateTime, BranchID, Updater, UpdateTime, Memo)
VALUES (
	@HKEDispatchID, @DispatchTime, @DispatchOrder, @BeginPlaceID, @DeliveryPlaceID, @HKETruckID,
	@HKEDriverName, @HKEDriverTel, @UnloadPlace, @TotalPieces, @TotalGrossWeight, @TotalMeasurement,
	@HKEDispatchStatusID, @Creator, @CreateTime, @BranchID, @Updater, @UpdateTime, @Memo);
GO

CREATE PROCEDURE UpdateHKEDispatch
	@HKEDispatchID varchar(20),
	@DispatchTime datetime,
	@DispatchOrder varchar(20),
	@BeginPlaceID varchar(10),
	@DeliveryPlaceID varchar(10),
	@HKETruckID varchar(10),
	@HKEDriverName varchar(30),
	@HKEDriverTel varchar(30),
	@UnloadPlace varchar(50),
	@TotalPieces varchar(20),
	@TotalGrossWeight varchar(20),
	@TotalMeasurement varchar(20),
	@HKEDispatchStatusID varchar(10),
	@Creator varchar(10),
	@CreateTime datetime,
	@BranchID varchar(10),
	@Updater varchar(10),
	@UpdateTime datetime,
	@Memo varchar(128)
AS
UPDATE HKEDispatch SET
	DispatchTime = @DispatchTime,
	DispatchOrder = @DispatchOrder,
	BeginPlaceID = @BeginPlaceID,
	DeliveryPlaceID = @DeliveryPlaceID,
	HKETruckID = @HKETruckID,
	HKEDriverName = @HKEDriverName,
	HKEDriverTel = @HKEDriverTel,
	UnloadPlace = @UnloadPlace,
	TotalPieces = @TotalPieces,
	TotalGrossWeight = @TotalGrossWeight,
	TotalMeasurement = @TotalMeasurement,
	HKEDispatchStatusID = @HKEDispatchStatusID,
	Creator = @Creator,
	CreateTime = @CreateTime,
	BranchID = @BranchID,
	Updater = @Updater,
	UpdateTime = @UpdateTime,
	Memo = @Memo
WHERE HKEDispatchID = @HKEDispatchID;
GO

CREATE PROCEDURE DeleteHKEDispatch
	@HKEDispatchID varchar(20)
AS
DELETE FROM HKEDispatch WHERE HKEDispatchID = @HKEDispatchID;
GO

-- HKEGoods

CREATE PROCEDURE GetHKEGoodsByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM HKEGoods WHERE ' + @Condition);
GO

CREATE PROCEDURE GetHKEGoodsByHKEGoodsID
	@HKEGoodsID nvarchar(20)
AS
SELECT * FROM HKEGoods WHERE HKEGoodsID = @HKEGoodsID;
GO

CREATE PROCEDURE InsertHKEGoods
	@HKEGoodsID nvarchar(10),
	@HKEOrderID nvarchar(20),
	@HKEDispatchID nvarchar(20),
	@GoodsMarkNo nvarchar(30),
	@GoodsName nvarchar(60),
	@Pieces int,
	@OriginalPieces int,
	@SourceHKEGoodsID nvarchar(10),
	@GrossWeight float,
	@Measurement float,
	@GoodsValue float,
	@UnitPriceWeightRMB float,
	@UnitPriceWeightHKD float,
	@UnitPriceMeasurementRMB float,
	@UnitPriceMeasurementHKD float,
	@HKEGoodsStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO HKEGoods (
	HKEGoodsID, HKEOrderID, HKEDispatchID, GoodsMarkNo, GoodsName, Pieces, OriginalPieces,
	SourceHKEGoodsID, GrossWeight, Measurement, GoodsValue, UnitPriceWeightRMB, UnitPriceWeightHKD,
	UnitPriceMeasurementRMB, UnitPriceMeasurementHKD, HKEGoodsStatusID, Memo)
VALUES (
	@HKEGoodsID, @HKEOrderID, @HKEDispatchID, @GoodsMarkNo, @GoodsName, @Pieces, @OriginalPieces,
	@SourceHKEGoodsID, @GrossWeight, @Measurement, @GoodsValue, @UnitPriceWeightRMB,
	@UnitPriceWeightHKD, @UnitPriceMeasurementRMB, @UnitPriceMeasurementHKD, @HKEGoodsStatusID,
	@Memo);
GO

CREATE PROCEDURE UpdateHKEGoods
	@HKEGoodsID nvarchar(10),
	@HKEOrderID nvarchar(20),
	@HKEDispatchID nvarchar(20),
	@GoodsMarkNo nvarchar(30),
	@GoodsName nvarchar(60),
	@Pieces int,
	@OriginalPieces int,
	@SourceHKEGoodsID nvarchar(10),
	@GrossWeight float,
	@Measurement float,
	@GoodsValue float,
	@UnitPriceWeightRMB float,
	@UnitPriceWeightHKD float,
	@UnitPriceMeasurementRMB float,
	@UnitPriceMeasurementHKD float,
	@HKEGoodsStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE HKEGoods SET
	HKEOrderID = @HKEOrderID,
	HKEDispatchID = @HKEDispatchID,
	GoodsMarkNo = @GoodsMarkNo,
	GoodsName = @GoodsName,
	Pieces = @Pieces,
	OriginalPieces = @OriginalPieces,
	SourceHKEGoodsID = @SourceHKEGoodsID,
	GrossWeight = @GrossWeight,
	Measurement = @Measurement,
	GoodsValue = @GoodsValue,
	UnitPriceWeightRMB = @UnitPriceWeightRMB,
	UnitPriceWeightHKD = @UnitPriceWeightHKD,
	UnitPriceMeasurementRMB = @UnitPriceMeasurementRMB,
	UnitPriceMeasurementHKD = @UnitPriceMeasurementHKD,
	HKEGoodsStatusID = @HKEGoodsStatusID,
	Memo = @Memo
WHERE HKEGoodsID = @HKEGoodsID;
GO

CREATE PROCEDURE DeleteHKEGoods
	@HKEGoodsID nvarchar(20)
AS
DELETE FROM HKEGoods WHERE HKEGoodsID = @HKEGoodsID;
GO

-- HKEOrder

CREATE PROCEDURE GetHKEOrderByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM HKEOrder WHERE ' + @Condition);
GO

CREATE PROCEDURE GetHKEOrderByHKEOrderID
	@HKEOrderID nvarchar(20)
AS
SELECT * FROM HKEOrder WHERE HKEOrderID = @HKEOrderID;
GO

CREATE PROCEDURE InsertHKEOrder
	@HKEOrderID nvarchar(20),
	@BeginPlaceID nvarchar(10),
	@DeliveryPlaceID nvarchar(10),
	@ConsignDate datetime,
	@ShipperID nvarchar(10),
	@ShipperPic nvarchar(50),
	@ShipperTel nvarchar(30),
	@ShipperMobile nvarchar(30),
	@ShipperAddress nvarchar(60),
	@ConsigneeID nvarchar(10),
	@ConsigneePic nvarchar(50),
	@ConsigneeTel nvarchar(30),
	@ConsigneeMobile nvarchar(30),
	@ConsigneeAddress nvarchar(60),
	@HKEPickGoodsModeID nvarchar(10),
	@HKEPayModeID nvarchar(10),
	@HKDExchangeRate decimal(18, 4),
	@IsCash bit,
	@HwPapers real,
	@DocPapers real,
	@HKEOrderStatusID nvarchar(10),
	@SalesID nvarchar(10),
	@BranchID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@Updater nvarchar(10),
	@UpdateTime datetime,
	@Memo nvarchar(128)
AS
INSERT INTO HKEOrder (
	HKEOrderID, BeginPlaceID, DeliveryPlaceID, ConsignDate, ShipperID, ShipperPic, ShipperTel,
	ShipperMobile, ShipperAddress, ConsigneeID, ConsigneePic, ConsigneeTel, ConsigneeMobile,
	ConsigneeAddress, HKEPickGoodsModeID, HKEPayModeID, HKDExchangeRate, IsCash, HwPapers,
	DocPapers, HKEOrderStatusID, SalesID, BranchID, Creator, CreateTime, Updater, UpdateTime, Memo)
VALUES (
	@HKEOrderID, @BeginPlaceID, @DeliveryPlaceID, @ConsignDate, @ShipperID, @ShipperPic,
	@ShipperTel, @ShipperMobile, @ShipperAddress, @ConsigneeID, @ConsigneePic, @ConsigneeTel,
	@ConsigneeMobile, @ConsigneeAddress, @HKEPickGoodsModeID, @HKEPayModeID, @HKDExchangeRate,
	@IsCash, @HwPapers, @DocPapers, @HKEOrderStatusID, @SalesID, @BranchID, @Creator, @CreateTime,
	@Updater, @UpdateTime, @Memo);
GO

CREATE PROCEDURE UpdateHKEOrder
	@HKEOrderID nvarchar(20),
	@BeginPlaceID nvarchar(10),
	@DeliveryPlaceID nvarchar(10),
	@ConsignDate datetime,
	@ShipperID nvarchar(10),
	@ShipperPic nvarchar(50),
	@ShipperTel nvarchar(30),
	@ShipperMobile nvarchar(30),
	@ShipperAddress nvarchar(60),
	@ConsigneeID nvarchar(10),
	@ConsigneePic nvarchar(50),
	@ConsigneeTel nvarchar(30),
	@ConsigneeMobile nvarchar(30),
	@ConsigneeAddress nvarchar(60),
	@HKEPickGoodsModeID nvarchar(10),
	@HKEPayModeID nvarchar(10),
	@HKDExchangeRate decimal(18, 4),
	@IsCash bit,
	@HwPapers real,
	@DocPapers real,
	@HKEOrderStatusID nvarchar(10),
	@SalesID nvarchar(10),
	@BranchID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@Updater nvarchar(10),
	@UpdateTime datetime,
	@Memo nvarchar(128)
AS
UPDATE HKEOrder SET
	BeginPlaceID = @BeginPlaceID,
	DeliveryPlaceID = @DeliveryPlaceID,
	ConsignDate = @ConsignDate,
	ShipperID = @ShipperID,
	ShipperPic = @ShipperPic,
	ShipperTel = @ShipperTel,
	ShipperMobile = @ShipperMobile,
	ShipperAddress = @ShipperAddress,
	ConsigneeID = @ConsigneeID,
	ConsigneePic = @ConsigneePic,
	ConsigneeTel = @ConsigneeTel,
	ConsigneeMobile = @ConsigneeMobile,
	ConsigneeAddress = @ConsigneeAddress,
	HKEPickGoodsModeID = @HKEPickGoodsModeID,
	HKEPayModeID = @HKEPayModeID,
	HKDExchangeRate = @HKDExchangeRate,
	IsCash = @IsCash,
	HwPapers = @HwPapers,
	DocPapers = @DocPapers,
	HKEOrderStatusID = @HKEOrderStatusID,
	SalesID = @SalesID,
	BranchID = @BranchID,
	Creator = @Creator,
	CreateTime = @CreateTime,
	Updater = @Updater,
	UpdateTime = @UpdateTime,
	Memo = @Memo
WHERE HKEOrderID = @HKEOrderID;
GO

CREATE PROCEDURE DeleteHKEOrder
	@HKEOrderID nvarchar(20)
AS
DELETE FROM HKEOrder WHERE HKEOrderID = @HKEOrderID;
GO

-- HKETruck

CREATE PROCEDURE GetHKETruckByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM HKETruck WHERE ' + @Condition);
GO

CREATE PROCEDURE GetHKETruckByHKETruckID
	@HKETruckID nvarchar(20)
AS
SELECT * FROM HKETruck WHERE HKETruckID = @HKETruckID;
GO

CREATE PROCEDURE InsertHKETruck
	@HKETruckID nvarchar(10),
	@NumberPlate nvarchar(30),
	@DriverName nvarchar(30),
	@DriverTel nvarchar(30),
	@DriverMobile nvarchar(30),
	@DrivingLicence nvarchar(30),
	@BranchID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
INSERT INTO HKETruck (
	HKETruckID, NumberPlate, DriverName, DriverTel, DriverMobile, DrivingLicence, BranchID, Creator,
	CreateTime, Memo)
VALUES (
	@HKETruckID, @NumberPlate, @DriverName, @DriverTel, @DriverMobile, @DrivingLicence, @BranchID,
	@Creator, @CreateTime, @Memo);
GO

CREATE PROCEDURE UpdateHKETruck
	@HKETruckID nvarchar(10),
	@NumberPlate nvarchar(30),
	@DriverName nvarchar(30),
	@DriverTel nvarchar(30),
	@DriverMobile nvarchar(30),
	@DrivingLicence nvarchar(30),
	@BranchID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
UPDATE HKETruck SET
	NumberPlate = @NumberPlate,
	DriverName = @DriverName,
	DriverTel = @DriverTel,
	DriverMobile = @DriverMobile,
	DrivingLicence = @DrivingLicence,
	BranchID = @BranchID,
	Creator = @Creator,
	CreateTime = @CreateTime,
	Memo = @Memo
WHERE HKETruckID = @HKETruckID;
GO

CREATE PROCEDURE DeleteHKETruck
	@HKETruckID nvarchar(20)
AS
DELETE FROM HKETruck WHERE HKETruckID = @HKETruckID;
GO

-- IDConfig

CREATE PROCEDURE GetIDConfigByCondition
	@Condition nvarchar(256)
AS
EXEC('SELECT * FROM IDConfig WHERE ' + @Condition);
GO

CREATE PROCEDURE GetIDConfigByIDConfigID
	@IDConfigID nvarchar(20)
AS
SELECT * FROM IDConfig WHERE IDConfigID = @IDConfigID;
GO

CREATE PROCEDURE InsertIDConfig
	@IDConfigID nvarchar(10),
	@IDName nvarchar(20),
	@ConfigContent nvarchar(128),
	@Memo nvarchar(60)
AS
INSERT INTO IDConfig (
	IDConfigID, IDName, ConfigContent, Memo)
VALUES (
	@IDConfigID, @IDName, @ConfigContent, @Memo);
GO

CREATE PROCEDURE UpdateIDConfig
	@IDConfigID nvarchar(10),
	@IDName nvarchar(20),
	@ConfigContent nvarchar(128),
	@Memo nvarchar(60)
AS
UPDATE IDConfig SET
	IDName = @IDName,
	ConfigContent = @ConfigContent,
	Memo = @Memo
WHERE IDConfigID = @IDConfigID;
GO

CREATE PROCEDURE DeleteIDConfig
	@IDConfigID nvarchar(20)
AS
DELETE FROM IDConfig WHERE IDConfigID = @IDConfigID;
GO

-- Introduce

CREATE PROCEDURE GetIntroduceByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM Introduce WHERE ' + @Condition);
GO

CREATE PROCEDURE GetIntroduceByIntroduceID
	@IntroduceID nvarchar(20)
AS
SELECT * FROM Introduce WHERE IntroduceID = @IntroduceID;
GO

CREATE PROCEDURE InsertIntroduce
	@IntroduceID nvarchar(10),
	@ResourcePath nvarchar(128),
	@ResourceDesc nvarchar(128),
	@Memo nvarchar(128)
AS
INSERT INTO Introduce (
	IntroduceID, ResourcePath, ResourceDesc, Memo)
VALUES (
	@IntroduceID, @ResourcePath, @ResourceDesc, @Memo);
GO

CREATE PROCEDURE UpdateIntroduce
	@IntroduceID nvarchar(10),
	@ResourcePath nvarchar(128),
	@ResourceDesc nvarchar(128),
	@Memo nvarchar(128)
AS
UPDATE Introduce SET
	ResourcePath = @ResourcePath,
	ResourceDesc = @ResourceDesc,
	Memo = @Memo
WHERE IntroduceID = @IntroduceID;
GO

CREATE PROCEDURE DeleteIntroduce
	@IntroduceID nvarchar(20)
AS
DELETE FROM Introduce WHERE IntroduceID = @IntroduceID;
GO

-- Job

CREATE PROCEDURE GetJobByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM Job WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobByJobID
	@JobID nvarchar(20)
AS
SELECT * FROM Job WHERE JobID = @JobID;
GO

CREATE PROCEDURE InsertJob
	@JobID nvarchar(20),
	@JobCatalogID nvarchar(10),
	@JobModeID nvarchar(10),
	@TransitTypeID nvarchar(10),
	@TransitItemID nvarchar(10),
	@HousePayModeID nvarchar(10),
	@MasterPayModeID nvarchar(10),
	@CustomModeID nvarchar(10),
	@TruckModeID nvarchar(10),
	@TransitModeID nvarchar(10),
	@JobBLTypeID nvarchar(10),
	@JobSourceID nvarchar(10),
	@JobClassifyID nvarchar(10),
	@JobCheckList nvarchar(128) = NULL,
	@AgentID nvarchar(10),
	@AgentPIC nvarchar(30),
	@AgentTEL nvarchar(30),
	@AgentFAX nvarchar(30),
	@AgentMobile nvarchar(30),
	@AgentEmail nvarchar(30),
	@AgentMsn nvarchar(30),
	@CustomerID nvarchar(10),
	@CustomerPIC nvarchar(30),
	@CustomerTEL nvarchar(30),
	@CustomerFAX nvarchar(30),
	@CustomerMobile nvarchar(30),
	@CustomerEmail nvarchar(30),
	@CustomerMsn nvarchar(30),
	@ShipperID nvarchar(10),
	@ShipperPIC nvarchar(30),
	@ShipperTEL nvarchar(30),
	@ShipperFAX nvarchar(30),
	@ShipperMobile nvarchar(30),
	@ShipperEmail nvarchar(30),
	@ShipperMsn nvarchar(30),
	@ShipperInfo nvarchar(512),
	@ConsigneeID nvarchar(10),
	@ConsigneePIC nvarchar(30),
	@ConsigneeTEL nvarchar(30),
	@ConsigneeFAX nvarchar(30),
	@ConsigneeMobile nvarchar(30),
	@ConsigneeEmail nvarchar(30),
	@ConsigneeMsn nvarchar(30),
	@ConsigneeInfo nvarchar(512),
	@NotifyPartyInfo nvarchar(512),
	@CargoID nvarchar(10),
	@CargoPIC nvarchar(30),
	@CargoTEL nvarchar(30),
	@CargoFAX nvarchar(30),
	@CargoMobile nvarchar(30),
	@CargoEmail nvarchar(30),
	@CargoMsn nvarchar(30),
	@SO nvarchar(256),
	@ClosingDate datetime,
	@ETD datetime,
	@ETA datetime,
	@CarrierID nvarchar(10),
	@CarrierPIC nvarchar(30),
	@CarrierTEL nvarchar(30),
	@CarrierFAX nvarchar(30),
	@CarrierMobile nvarchar(30),
	@CarrierEmail nvarchar(30),
	@CarrierMsn nvarchar(30),
	@VesselID nvarchar(10) = NULL,
	@VesselName nvarchar(30),
	@ShippingLine nvarchar(30),
	@POL nvarchar(10),
	@POD nvarchar(10),
	@DeliveryPlaceID nvarchar(10) = NULL,
	@FinalDestination nvarchar(50),
	@AheadTransport nvarchar(128) = NULL,
	@PlaceOfReceive nvarchar(128) = NULL,
	@SecondVessel nvarchar(30) = NULL,
	@SecondShippingLine nvarchar(30) = NULL,
	@SecondETD datetime = NULL,
	@SecondETA datetime = NULL,
	@FreeHoldTime nvarchar(20) = NULL,
	@FreeContainerTime nvarchar(20) = NULL,
	@HouseBLNo nvarchar(60),
	@MasterBLNo nvarchar(20),
	@ReferenceNo nvarchar(128),
	@GoodsName nvarchar(128) = NULL,
	@ShippingMark nvarchar(1024),
	@ComDescribe nvarchar(512),
	@CustomsBrokerID nvarchar(10),
	@CustomsBrokerPIC nvarchar(30),
	@CustomsBrokerTEL nvarchar(30),
	@CustomsBrokerFAX nvarchar(30),
	@CustomsBrokerMobile nvarchar(30),
	@CustomsBrokerEmail nvarchar(30),
	@CustomsBrokerMsn nvarchar(30),
	@ClearanceDate datetime,
	@WarehouseID nvarchar(10) = NULL,
	@WarehousePIC nvarchar(30) = NULL,
	@WarehouseTEL nvarchar(30) = NULL,
	@WarehouseFAX nvarchar(30) = NULL,
	@WarehouseMobile nvarchar(30) = NULL,
	@WarehouseEmail nvarchar(30) = NULL,
	@WarehouseMsn nvarchar(30) = NULL,
	@WarehouseAddress nvarchar(256) = NULL,
	@WarehouseNo nvarchar(128) = NULL,
	@WHPickupTime datetime = NULL,
	@WHEntryTime datetime = NULL,
	@WHOtherInfo nvarchar(60) = NULL,
	@WHFee money = NULL,
	@WHFeeDetail nvarchar(256) = NULL,
	@Pieces int = NULL,
	@PackTypeID nvarchar(10) = NULL,
	@GrossWeight money = NULL,
	@Measurement money = NULL,
	@BranchID nvarchar(10),
	@Principal nvarchar(10),
	@SalesID nvarchar(10),
	@SourceID nvarchar(10),
	@ConsolID nvarchar(20),
	@FinishDate datetime,
	@ReadyDate datetime,
	@ContainerInfo nvarchar(512),
	@ContainerVolume nvarchar(50),
	@GrossProfit money,
	@SettleFlagDate datetime,
	@IsSettleModified bit = NULL,
	@JobStatusID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@UpdateID nvarchar(10),
	@UpdateTime datetime,
	@TimeStamp timestamp,
	@Memo nvarchar(512),
	@Memo1 nvarchar(512) = NULL,
	@IsBooking bit = NULL,
	@IsDoContainer bit = NULL,
	@IsNofify bit = NULL,
	@IsDischarged bit = NULL,
	@IsDoCustom bit = NULL,
	@IsDoBol bit = NULL,
	@IsDoFill bit = NULL,
	@IsTelexRelease bit = NULL,
	@IsDoBalance bit = NULL,
	@IsInvoice bit = NULL,
	@IsAuditing bit = NULL,
	@CustomsCompany nvarchar(60) = NULL,
	@CavNumber nvarchar(60) = NULL,
	@CoPrincipal nvarchar(10) = NULL
AS
INSERT INTO Job (
	JobID, JobCatalogID, JobModeID, TransitTypeID, TransitItemID, HousePayModeID, MasterPayModeID,
	CustomModeID, TruckModeID, TransitModeID, JobBLTypeID, JobSourceID, JobClassifyID, JobCheckList,
	AgentID, AgentPIC, AgentTEL, AgentFAX, AgentMobile, AgentEmail, AgentMsn, CustomerID,
	CustomerPIC, CustomerTEL, CustomerFAX, CustomerMobile, CustomerEmail, CustomerMsn, ShipperID,
	ShipperPIC, ShipperTEL, ShipperFAX, ShipperMobile, ShipperEmail, ShipperMsn, ShipperInfo,
	ConsigneeID, ConsigneePIC, ConsigneeTEL, ConsigneeFAX, ConsigneeMobile, ConsigneeEmail,
	ConsigneeMsn, ConsigneeInfo, NotifyPartyInfo, CargoID, CargoPIC, CargoTEL, CargoFAX,
	CargoMobile, CargoEmail, CargoMsn, SO, ClosingDate, ETD, ETA, CarrierID, CarrierPIC, CarrierTEL,
	CarrierFAX, CarrierMobile, CarrierEmail, CarrierMsn, VesselID, VesselName, ShippingLine, POL,
	POD, DeliveryPlaceID, FinalDestination, AheadTransport, PlaceOfReceive, SecondVessel,
	SecondShippingLine, SecondETD, SecondETA, FreeHoldTime, FreeContainerTime, HouseBLNo,
	MasterBLNo, ReferenceNo, GoodsName, ShippingMark, ComDescribe, CustomsBrokerID,
	CustomsBrokerPIC, CustomsBrokerTEL, CustomsBrokerFAX, CustomsBrokerMobile, CustomsBrokerEmail,
	CustomsBrokerMsn, ClearanceDate, WarehouseID, WarehousePIC, WarehouseTEL, WarehouseFAX,
	WarehouseMobile, WarehouseEmail, WarehouseMsn, WarehouseAddress, WarehouseNo, WHPickupTime,
	WHEntryTime, WHOtherInfo, WHFee, WHFeeDetail, Pieces, PackTypeID, GrossWeight, Measurement,
	BranchID, Principal, SalesID, SourceID, ConsolID, FinishDate, ReadyDate, ContainerInfo,
	ContainerVolume, GrossProfit, SettleFlagDate, IsSettleModified, JobStatusID, Creator,
	CreateTime, UpdateID, UpdateTime, Memo, Memo1, IsBooking, IsDoContainer, IsNofify, IsDischarged,
	IsDoCustom, IsDoBol, IsDoFill, IsTelexRelease, IsDoBalance, IsInvoice, IsAuditing,
	CustomsCompany, CavNumber, CoPrincipal)
VALUES (
	@JobID, @JobCatalogID, @JobModeID, @TransitTypeID, @TransitItemID, @HousePayModeID,
	@MasterPayModeID, @CustomModeID, @TruckModeID, @TransitModeID, @JobBLTypeID, @JobSourceID,
	@JobClassifyID, @JobCheckList, @AgentID, @AgentPIC, @AgentTEL, @AgentFAX, @AgentMobile,
	@AgentEmail, @AgentMsn, @CustomerID, @CustomerPIC, @CustomerTEL, @CustomerFAX, @CustomerMobile,
	@CustomerEmail, @CustomerMsn, @ShipperID, @ShipperPIC, @ShipperTEL, @ShipperFAX, @ShipperMobile,
	@ShipperEmail, @ShipperMsn, @ShipperInfo, @ConsigneeID, @ConsigneePIC, @ConsigneeTEL,
	@ConsigneeFAX, @ConsigneeMobile, @ConsigneeEmail, @ConsigneeMsn, @ConsigneeInfo,
	@NotifyPartyInfo, @CargoID, @CargoPIC, @CargoTEL, @CargoFAX, @CargoMobile, @CargoEmail,
	@CargoMsn, @SO, @ClosingDate, @ETD, @ETA, @CarrierID, @CarrierPIC, @CarrierTEL, @CarrierFAX,
	@CarrierMobile, @CarrierEmail, @CarrierMsn, @VesselID, @VesselName, @ShippingLine, @POL, @POD,
	@DeliveryPlaceID, @FinalDestination, @AheadTransport, @PlaceOfReceive, @SecondVessel,
	@SecondShippingLine, @SecondETD, @SecondETA, @FreeHoldTime, @FreeContainerTime, @HouseBLNo,
	@MasterBLNo, @ReferenceNo, @GoodsName, @ShippingMark, @ComDescribe, @CustomsBrokerID,
	@CustomsBrokerPIC, @CustomsBrokerTEL, @CustomsBrokerFAX, @CustomsBrokerMobile,
	@CustomsBrokerEmail, @CustomsBrokerMsn, @ClearanceDate, @WarehouseID, @WarehousePIC,
	@WarehouseTEL, @WarehouseFAX, @WarehouseMobile, @WarehouseEmail, @WarehouseMsn,
	@WarehouseAddress, @WarehouseNo, @WHPickupTime, @WHEntryTime, @WHOtherInfo, @WHFee,
	@WHFeeDetail, @Pieces, @PackTypeID, @GrossWeight, @Measurement, @BranchID, @Principal, @SalesID,
	@SourceID, @ConsolID, @FinishDate, @ReadyDate, @ContainerInfo, @ContainerVolume, @GrossProfit,
	@SettleFlagDate, @IsSettleModified, @JobStatusID, @Creator, @CreateTime, @UpdateID, @UpdateTime,
	@Memo, @Memo1, @IsBooking, @IsDoContainer, @IsNofify, @IsDischarged, @IsDoCustom, @IsDoBol,
	@IsDoFill, @IsTelexRelease, @IsDoBalance, @IsInvoice, @IsAuditing, @CustomsCompany, @CavNumber,
	@CoPrincipal);
GO

CREATE PROCEDURE UpdateJob
	@JobID nvarchar(20),
	@JobCatalogID nvarchar(10),
	@JobModeID nvarchar(10),
	@TransitTypeID nvarchar(10),
	@TransitItemID nvarchar(10),
	@HousePayModeID nvarchar(10),
	@MasterPayModeID nvarchar(10),
	@CustomModeID nvarchar(10),
	@TruckModeID nvarchar(10),
	@TransitModeID nvarchar(10),
	@JobBLTypeID nvarchar(10),
	@JobSourceID nvarchar(10),
	@JobClassifyID nvarchar(10),
	@JobCheckList nvarchar(128),
	@AgentID nvarchar(10),
	@AgentPIC nvarchar(30),
	@AgentTEL nvarchar(30),
	@AgentFAX nvarchar(30),
	@AgentMobile nvarchar(30),
	@AgentEmail nvarchar(30),
	@AgentMsn nvarchar(30),
	@CustomerID nvarchar(10),
	@CustomerPIC nvarchar(30),
	@CustomerTEL nvarchar(30),
	@CustomerFAX nvarchar(30),
	@CustomerMobile nvarchar(30),
	@CustomerEmail nvarchar(30),
	@CustomerMsn nvarchar(30),
	@ShipperID nvarchar(10),
	@ShipperPIC nvarchar(30),
	@ShipperTEL nvarchar(30),
	@ShipperFAX nvarchar(30),
	@ShipperMobile nvarchar(30),
	@ShipperEmail nvarchar(30),
	@ShipperMsn nvarchar(30),
	@ShipperInfo nvarchar(512),
	@ConsigneeID nvarchar(10),
	@ConsigneePIC nvarchar(30),
	@ConsigneeTEL nvarchar(30),
	@ConsigneeFAX nvarchar(30),
	@ConsigneeMobile nvarchar(30),
	@ConsigneeEmail nvarchar(30),
	@ConsigneeMsn nvarchar(30),
	@ConsigneeInfo nvarchar(512),
	@NotifyPartyInfo nvarchar(512),
	@CargoID nvarchar(10),
	@CargoPIC nvarchar(30),
	@CargoTEL nvarchar(30),
	@CargoFAX nvarchar(30),
	@CargoMobile nvarchar(30),
	@CargoEmail nvarchar(30),
	@CargoMsn nvarchar(30),
	@SO nvarchar(256),
	@ClosingDate datetime,
	@ETD datetime,
	@ETA datetime,
	@CarrierID nvarchar(10),
	@CarrierPIC nvarchar(30),
	@CarrierTEL nvarchar(30),
	@CarrierFAX nvarchar(30),
	@CarrierMobile nvarchar(30),
	@CarrierEmail nvarchar(30),
	@CarrierMsn nvarchar(30),
	@VesselID nvarchar(10),
	@VesselName nvarchar(30),
	@ShippingLine nvarchar(30),
	@POL nvarchar(10),
	@POD nvarchar(10),
	@DeliveryPlaceID nvarchar(10),
	@FinalDestination nvarchar(50),
	@AheadTransport nvarchar(128),
	@PlaceOfReceive nvarchar(128),
	@SecondVessel nvarchar(30),
	@SecondShippingLine nvarchar(30),
	@SecondETD datetime,
	@SecondETA datetime,
	@FreeHoldTime nvarchar(20),
	@FreeContainerTime nvarchar(20),
	@HouseBLNo nvarchar(60),
	@MasterBLNo nvarchar(20),
	@ReferenceNo nvarchar(128),
	@GoodsName nvarchar(128),
	@ShippingMark nvarchar(1024),
	@ComDescribe nvarchar(512),
	@CustomsBrokerID nvarchar(10),
	@CustomsBrokerPIC nvarchar(30),
	@CustomsBrokerTEL nvarchar(30),
	@CustomsBrokerFAX nvarchar(30),
	@CustomsBrokerMobile nvarchar(30),
	@CustomsBrokerEmail nvarchar(30),
	@CustomsBrokerMsn nvarchar(30),
	@ClearanceDate datetime,
	@WarehouseID nvarchar(10),
	@WarehousePIC nvarchar(30),
	@WarehouseTEL nvarchar(30),
	@WarehouseFAX nvarchar(30),
	@WarehouseMobile nvarchar(30),
	@WarehouseEmail nvarchar(30),
	@WarehouseMsn nvarchar(30),
	@WarehouseAddress nvarchar(256),
	@WarehouseNo nvarchar(128),
	@WHPickupTime datetime,
	@WHEntryTime datetime,
	@WHOtherInfo nvarchar(60),
	@WHFee money,
	@WHFeeDetail nvarchar(256),
	@Pieces int,
	@PackTypeID nvarchar(10),
	@GrossWeight money,
	@Measurement money,
	@BranchID nvarchar(10),
	@Principal nvarchar(10),
	@SalesID nvarchar(10),
	@SourceID nvarchar(10),
	@ConsolID nvarchar(20),
	@FinishDate datetime,
	@ReadyDate datetime,
	@ContainerInfo nvarchar(512),
	@ContainerVolume nvarchar(50),
	@GrossProfit money,
	@SettleFlagDate datetime,
	@IsSettleModified bit,
	@JobStatusID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@UpdateID nvarchar(10),
	@UpdateTime datetime,
	@TimeStamp timestamp,
	@Memo nvarchar(512),
	@Memo1 nvarchar(512)
AS
UPDATE Job SET
	JobCatalogID = @JobCatalogID,
	JobModeID = @JobModeID,
	TransitTypeID = @TransitTypeID,
	TransitItemID = @TransitItemID,
	HousePayModeID = @HousePayModeID,
	MasterPayModeID = @MasterPayModeID,
	CustomModeID = @CustomModeID,
	TruckModeID = @TruckModeID,
	TransitModeID = @TransitModeID,
	JobBLTypeID = @JobBLTypeID,
	JobSourceID = @JobSourceID,
	JobClassifyID = @JobClassifyID,
	JobCheckList = @JobCheckList,
	AgentID = @AgentID,
	AgentPIC = @AgentPIC,
	AgentTEL = @AgentTEL,
	AgentFAX = @AgentFAX,
	AgentMobile = @AgentMobile,
	AgentEmail = @AgentEmail,
	AgentMsn = @AgentMsn,
	CustomerID = @CustomerID,
	CustomerPIC = @CustomerPIC,
	CustomerTEL = @CustomerTEL,
	CustomerFAX = @CustomerFAX,
	CustomerMobile = @CustomerMobile,
	CustomerEmail = @CustomerEmail,
	CustomerMsn = @CustomerMsn,
	ShipperID = @ShipperID,
	ShipperPIC = @ShipperPIC,
	ShipperTEL = @ShipperTEL,
	ShipperFAX = @ShipperFAX,
	ShipperMobile = @ShipperMobile,
	ShipperEmail = @ShipperEmail,
	ShipperMsn = @ShipperMsn,
	ShipperInfo = @ShipperInfo,
	ConsigneeID = @ConsigneeID,
	ConsigneePIC = @ConsigneePIC,
	ConsigneeTEL = @ConsigneeTEL,
	ConsigneeFAX = @ConsigneeFAX,
	ConsigneeMobile = @ConsigneeMobile,
	ConsigneeEmail = @ConsigneeEmail,
	ConsigneeMsn = @ConsigneeMsn,
	ConsigneeInfo = @ConsigneeInfo,
	NotifyPartyInfo = @NotifyPartyInfo,
	CargoID = @CargoID,
	CargoPIC = @CargoPIC,
	CargoTEL = @CargoTEL,
	CargoFAX = @CargoFAX,
	CargoMobile = @CargoMobile,
	CargoEmail = @CargoEmail,
	CargoMsn = @CargoMsn,
	SO = @SO,
	ClosingDate = @ClosingDate,
	ETD = @ETD,
	ETA = @ETA,
	CarrierID = @CarrierID,
	CarrierPIC = @CarrierPIC,
	CarrierTEL = @CarrierTEL,
	CarrierFAX = @CarrierFAX,
	CarrierMobile = @CarrierMobile,
	CarrierEmail = @CarrierEmail,
	CarrierMsn = @CarrierMsn,
	VesselID = @VesselID,
	VesselName = @VesselName,
	ShippingLine = @ShippingLine,
	POL = @POL,
	POD = @POD,
	DeliveryPlaceID = @DeliveryPlaceID,
	FinalDestination = @FinalDestination,
	AheadTransport = @AheadTransport,
	PlaceOfReceive = @PlaceOfReceive,
	SecondVessel = @SecondVessel,
	SecondShippingLine = @SecondShippingLine,
	SecondETD = @SecondETD,
	SecondETA = @SecondETA,
	FreeHoldTime = @FreeHoldTime,
	FreeContainerTime = @FreeContainerTime,
	HouseBLNo = @HouseBLNo,
	MasterBLNo = @MasterBLNo,
	ReferenceNo = @ReferenceNo,
	GoodsName = @GoodsName,
	ShippingMark = @ShippingMark,
	ComDescribe = @ComDescribe,
	CustomsBrokerID = @CustomsBrokerID,
	CustomsBrokerPIC = @CustomsBrokerPIC,
	CustomsBrokerTEL = @CustomsBrokerTEL,
	CustomsBrokerFAX = @CustomsBrokerFAX,
	CustomsBrokerMobile = @CustomsBrokerMobile,
	CustomsBrokerEmail = @CustomsBrokerEmail,
	CustomsBrokerMsn = @CustomsBrokerMsn,
	ClearanceDate = @ClearanceDate,
	WarehouseID = @WarehouseID,
	WarehousePIC = @WarehousePIC,
	WarehouseTEL = @WarehouseTEL,
	WarehouseFAX = @WarehouseFAX,
	WarehouseMobile = @WarehouseMobile,
	WarehouseEmail = @WarehouseEmail,
	WarehouseMsn = @WarehouseMsn,
	WarehouseAddress = @WarehouseAddress,
	WarehouseNo = @WarehouseNo,
	WHPickupTime = @WHPickupTime,
	WHEntryTime = @WHEntryTime,
	WHOtherInfo = @WHOtherInfo,
	WHFee = @WHFee,
	WHFeeDetail = @WHFeeDetail,
	Pieces = @Pieces,
	PackTypeID = @PackTypeID,
	GrossWeight = @GrossWeight,
	Measurement = @Measurement,
	BranchID = @BranchID,
	Principal = @Principal,
	SalesID = @SalesID,
	SourceID = @SourceID,
	ConsolID = @ConsolID,
	FinishDate = @FinishDate,
	ReadyDate = @ReadyDate,
	ContainerInfo = @ContainerInfo,
	ContainerVolume = @ContainerVolume,
	GrossProfit = @GrossProfit,
	SettleFlagDate = @SettleFlagDate,
	IsSettleModified = @IsSettleModified,
	JobStatusID = @JobStatusID,
	Creator = @Creator,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	Memo = @Memo,
	Memo1 = @Memo1
WHERE JobID = @JobID;
GO

CREATE PROCEDURE UpdateJobEx
	@JobID nvarchar(20),
	@JobCatalogID nvarchar(10),
	@JobModeID nvarchar(10),
	@TransitTypeID nvarchar(10),
	@TransitItemID nvarchar(10),
	@HousePayModeID nvarchar(10),
	@MasterPayModeID nvarchar(10),
	@CustomModeID nvarchar(10),
	@TruckModeID nvarchar(10),
	@TransitModeID nvarchar(10),
	@JobBLTypeID nvarchar(10),
	@JobSourceID nvarchar(10),
	@JobClassifyID nvarchar(10),
	@IsBooking bit,
	@IsDoContainer bit,
	@IsNofify bit,
	@IsDischarged bit,
	@IsDoCustom bit,
	@IsDoBol bit,
	@IsDoFill bit,
	@IsTelexRelease bit,
	@IsDoBalance bit,
	@IsInvoice bit,
	@IsAuditing bit,
	@AgentID nvarchar(10),
	@AgentPIC nvarchar(30),
	@AgentTEL nvarchar(30),
	@AgentFAX nvarchar(30),
	@AgentMobile nvarchar(30),
	@AgentEmail nvarchar(30),
	@AgentMsn nvarchar(30),
	@CustomerID nvarchar(10),
	@CustomerPIC nvarchar(30),
	@CustomerTEL nvarchar(30),
	@CustomerFAX nvarchar(30),
	@CustomerMobile nvarchar(30),
	@CustomerEmail nvarchar(30),
	@CustomerMsn nvarchar(30),
	@ShipperID nvarchar(10),
	@ShipperPIC nvarchar(30),
	@ShipperTEL nvarchar(30),
	@ShipperFAX nvarchar(30),
	@ShipperMobile nvarchar(30),
	@ShipperEmail nvarchar(30),
	@ShipperMsn nvarchar(30),
	@ShipperInfo nvarchar(256),
	@ConsigneeID nvarchar(10),
	@ConsigneePIC nvarchar(30),
	@ConsigneeTEL nvarchar(30),
	@ConsigneeFAX nvarchar(30),
	@ConsigneeMobile nvarchar(30),
	@ConsigneeEmail nvarchar(30),
	@ConsigneeMsn nvarchar(30),
	@ConsigneeInfo nvarchar(256),
	@NotifyPartyInfo nvarchar(256),
	@CargoID nvarchar(10),
	@CargoPIC nvarchar(30),
	@CargoTEL nvarchar(30),
	@CargoFAX nvarchar(30),
	@CargoMobile nvarchar(30),
	@CargoEmail nvarchar(30),
	@CargoMsn nvarchar(30),
	@SO nvarchar(30),
	@ClosingDate datetime,
	@ETD datetime,
	@ETA datetime,
	@CarrierID nvarchar(10),
	@CarrierPIC nvarchar(30),
	@CarrierTEL nvarchar(30),
	@CarrierFAX nvarchar(30),
	@CarrierMobile nvarchar(30),
	@CarrierEmail nvarchar(30),
	@CarrierMsn nvarchar(30),
	@VesselName nvarchar(30),
	@ShippingLine nvarchar(30),
	@POL nvarchar(10),
	@POD nvarchar(10),
	@HouseBLNo nvarchar(60),
	@MasterBLNo nvarchar(20),
	@ReferenceNo nvarchar(128),
	@FinalDestination nvarchar(50),
	@ShippingMark nvarchar(512),
	@ComDescribe nvarchar(512),
	@CustomsCompany nvarchar(60),
	@CustomsBrokerID nvarchar(10),
	@CustomsBrokerPIC nvarchar(30),
	@CustomsBrokerTEL nvarchar(30),
	@CustomsBrokerFAX nvarchar(30),
	@CustomsBrokerMobile nvarchar(30),
	@CustomsBrokerEmail nvarchar(30),
	@CustomsBrokerMsn nvarchar(30),
	@ClearanceDate datetime,
	@CavNumber nvarchar(60),
	@BranchID nvarchar(10),
	@Principal nvarchar(10),
	@CoPrincipal nvarchar(10),
	@SalesID nvarchar(10),
	@SourceID nvarchar(10),
	@FinishDate datetime,
	@ReadyDate datetime,
	@ContainerInfo nvarchar(512),
	@ContainerVolume nvarchar(50),
	@GrossProfit decimal(18, 4),
	@SettleFlagDate datetime,
	@JobStatusID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@UpdateID nvarchar(10),
	@UpdateTime datetime,
	@TimeStamp timestamp,
	@Memo nvarchar(512)
AS
UPDATE Job SET
	JobCatalogID = @JobCatalogID,
	JobModeID = @JobModeID,
	TransitTypeID = @TransitTypeID,
	TransitItemID = @TransitItemID,
	HousePayModeID = @HousePayModeID,
	MasterPayModeID = @MasterPayModeID,
	CustomModeID = @CustomModeID,
	TruckModeID = @TruckModeID,
	TransitModeID = @TransitModeID,
	JobBLTypeID = @JobBLTypeID,
	JobSourceID = @JobSourceID,
	JobClassifyID = @JobClassifyID,
	AgentID = @AgentID,
	AgentPIC = @AgentPIC,
	AgentTEL = @AgentTEL,
	AgentFAX = @AgentFAX,
	AgentMobile = @AgentMobile,
	AgentEmail = @AgentEmail,
	AgentMsn = @AgentMsn,
	CustomerID = @CustomerID,
	CustomerPIC = @CustomerPIC,
	CustomerTEL = @CustomerTEL,
	CustomerFAX = @CustomerFAX,
	CustomerMobile = @CustomerMobile,
	CustomerEmail = @CustomerEmail,
	CustomerMsn = @CustomerMsn,
	ShipperID = @ShipperID,
	ShipperPIC = @ShipperPIC,
	ShipperTEL = @ShipperTEL,
	ShipperFAX = @ShipperFAX,
	ShipperMobile = @ShipperMobile,
	ShipperEmail = @ShipperEmail,
	ShipperMsn = @ShipperMsn,
	ShipperInfo = @ShipperInfo,
	ConsigneeID = @ConsigneeID,
	ConsigneePIC = @ConsigneePIC,
	ConsigneeTEL = @ConsigneeTEL,
	ConsigneeFAX = @ConsigneeFAX,
	ConsigneeMobile = @ConsigneeMobile,
	ConsigneeEmail = @ConsigneeEmail,
	ConsigneeMsn = @ConsigneeMsn,
	ConsigneeInfo = @ConsigneeInfo,
	NotifyPartyInfo = @NotifyPartyInfo,
	CargoID = @CargoID,
	CargoPIC = @CargoPIC,
	CargoTEL = @CargoTEL,
	CargoFAX = @CargoFAX,
	CargoMobile = @CargoMobile,
	CargoEmail = @CargoEmail,
	CargoMsn = @CargoMsn,
	SO = @SO,
	ClosingDate = @ClosingDate,
	ETD = @ETD,
	ETA = @ETA,
	CarrierID = @CarrierID,
	CarrierPIC = @CarrierPIC,
	CarrierTEL = @CarrierTEL,
	CarrierFAX = @CarrierFAX,
	CarrierMobile = @CarrierMobile,
	CarrierEmail = @CarrierEmail,
	CarrierMsn = @CarrierMsn,
	VesselName = @VesselName,
	ShippingLine = @ShippingLine,
	POL = @POL,
	POD = @POD,
	FinalDestination = @FinalDestination,
	HouseBLNo = @HouseBLNo,
	MasterBLNo = @MasterBLNo,
	ReferenceNo = @ReferenceNo,
	ShippingMark = @ShippingMark,
	ComDescribe = @ComDescribe,
	CustomsBrokerID = @CustomsBrokerID,
	CustomsBrokerPIC = @CustomsBrokerPIC,
	CustomsBrokerTEL = @CustomsBrokerTEL,
	CustomsBrokerFAX = @CustomsBrokerFAX,
	CustomsBrokerMobile = @CustomsBrokerMobile,
	CustomsBrokerEmail = @CustomsBrokerEmail,
	CustomsBrokerMsn = @CustomsBrokerMsn,
	ClearanceDate = @ClearanceDate,
	BranchID = @BranchID,
	Principal = @Principal,
	SalesID = @SalesID,
	SourceID = @SourceID,
	FinishDate = @FinishDate,
	ReadyDate = @ReadyDate,
	ContainerInfo = @ContainerInfo,
	ContainerVolume = @ContainerVolume,
	GrossProfit = @GrossProfit,
	SettleFlagDate = @SettleFlagDate,
	JobStatusID = @JobStatusID,
	Creator = @Creator,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	Memo = @Memo,
	IsBooking = @IsBooking,
	IsDoContainer = @IsDoContainer,
	IsNofify = @IsNofify,
	IsDischarged = @IsDischarged,
	IsDoCustom = @IsDoCustom,
	IsDoBol = @IsDoBol,
	IsDoFill = @IsDoFill,
	IsTelexRelease = @IsTelexRelease,
	IsDoBalance = @IsDoBalance,
	IsInvoice = @IsInvoice,
	IsAuditing = @IsAuditing,
	CustomsCompany = @CustomsCompany,
	CavNumber = @CavNumber,
	CoPrincipal = @CoPrincipal
WHERE JobID = @JobID;
GO

CREATE PROCEDURE DeleteJob
	@JobID nvarchar(20)
AS
DELETE FROM Job WHERE JobID = @JobID;
GO

-- JobAgentAcct

CREATE PROCEDURE GetJobAgentAcctByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobAgentAcct WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobAgentAcctByJobAgentAcctID
	@JobAgentAcctID nvarchar(20)
AS
SELECT * FROM JobAgentAcct WHERE JobAgentAcctID = @JobAgentAcctID;
GO

CREATE PROCEDURE InsertJobAgentAcct
	@JobAgentAcctID nvarchar(10),
	@JobID nvarchar(20),
	@CoagentID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO JobAgentAcct (
	JobAgentAcctID, JobID, CoagentID, Memo)
VALUES (
	@JobAgentAcctID, @JobID, @CoagentID, @Memo);
GO

CREATE PROCEDURE UpdateJobAgentAcct
	@JobAgentAcctID nvarchar(10),
	@JobID nvarchar(20),
	@CoagentID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE JobAgentAcct SET
	JobID = @JobID,
	CoagentID = @CoagentID,
	Memo = @Memo
WHERE JobAgentAcctID = @JobAgentAcctID;
GO

CREATE PROCEDURE DeleteJobAgentAcct
	@JobAgentAcctID nvarchar(20)
AS
DELETE FROM JobAgentAcct WHERE JobAgentAcctID = @JobAgentAcctID;
GO

-- JobAgentAcctBalance

CREATE PROCEDURE GetJobAgentAcctBalanceByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobAgentAcctBalance WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobAgentAcctBalanceByJobAgentAcctBalanceID
	@JobAgentAcctBalanceID nvarchar(20)
AS
SELECT * FROM JobAgentAcctBalance WHERE JobAgentAcctBalanceID = @JobAgentAcctBalanceID;
GO

CREATE PROCEDURE InsertJobAgentAcctBalance
	@JobAgentAcctBalanceID nvarchar(10),
	@JobAgentAcctID nvarchar(10),
	@BalanceDirectionID nvarchar(10),
	@FeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@UnitPrice decimal(18, 4),
	@UnitNumber decimal(18, 4),
	@Memo nvarchar(128)
AS
INSERT INTO JobAgentAcctBalance (
	JobAgentAcctBalanceID, JobAgentAcctID, BalanceDirectionID, FeeTypeID, MoneyTypeID, Amount,
	UnitPrice, UnitNumber, Memo)
VALUES (
	@JobAgentAcctBalanceID, @JobAgentAcctID, @BalanceDirectionID, @FeeTypeID, @MoneyTypeID, @Amount,
	@UnitPrice, @UnitNumber, @Memo);
GO

CREATE PROCEDURE UpdateJobAgentAcctBalance
	@JobAgentAcctBalanceID nvarchar(10),
	@JobAgentAcctID nvarchar(10),
	@BalanceDirectionID nvarchar(10),
	@FeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@UnitPrice decimal(18, 4),
	@UnitNumber decimal(18, 4),
	@Memo nvarchar(128)
AS
UPDATE JobAgentAcctBalance SET
	JobAgentAcctID = @JobAgentAcctID,
	BalanceDirectionID = @BalanceDirectionID,
	FeeTypeID = @FeeTypeID,
	MoneyTypeID = @MoneyTypeID,
	Amount = @Amount,
	UnitPrice = @UnitPrice,
	UnitNumber = @UnitNumber,
	Memo = @Memo
WHERE JobAgentAcctBalanceID = @JobAgentAcctBalanceID;
GO

CREATE PROCEDURE DeleteJobAgentAcctBalance
	@JobAgentAcctBalanceID nvarchar(20)
AS
DELETE FROM JobAgentAcctBalance WHERE JobAgentAcctBalanceID = @JobAgentAcctBalanceID;
GO

-- JobBalance

CREATE PROCEDURE GetJobBalanceByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobBalance WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobBalanceByJobBalanceID
	@JobBalanceID nvarchar(20)
AS
SELECT * FROM JobBalance WHERE JobBalanceID = @JobBalanceID;
GO

CREATE PROCEDURE InsertJobBalance
	@JobBalanceID nvarchar(10),
	@JobID nvarchar(20),
	@ConsolBalanceID nvarchar(10),
	@BalanceDirectionID nvarchar(10),
	@CoagentID nvarchar(10),
	@FeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@UnitPrice decimal(18, 4),
	@UnitNumber decimal(18, 4),
	@AccountID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@TimeStamp timestamp,
	@BalanceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO JobBalance (
	JobBalanceID, JobID, ConsolBalanceID, BalanceDirectionID, CoagentID, FeeTypeID, MoneyTypeID,
	Amount, UnitPrice, UnitNumber, AccountID, BranchID, CreateID, CreateTime, UpdateID, UpdateTime,
	BalanceStatusID, Memo)
VALUES (
	@JobBalanceID, @JobID, @ConsolBalanceID, @BalanceDirectionID, @CoagentID, @FeeTypeID,
	@MoneyTypeID, @Amount, @UnitPrice, @UnitNumber, @AccountID, @BranchID, @CreateID, @CreateTime,
	@UpdateID, @UpdateTime, @BalanceStatusID, @Memo);
GO

CREATE PROCEDURE UpdateJobBalance
	@JobBalanceID nvarchar(10),
	@JobID nvarchar(20),
	@ConsolBalanceID nvarchar(10),
	@BalanceDirectionID nvarchar(10),
	@CoagentID nvarchar(10),
	@FeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@UnitPrice decimal(18, 4),
	@UnitNumber decimal(18, 4),
	@AccountID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@TimeStamp timestamp,
	@BalanceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE JobBalance SET
	JobID = @JobID,
	ConsolBalanceID = @ConsolBalanceID,
	BalanceDirectionID = @BalanceDirectionID,
	CoagentID = @CoagentID,
	FeeTypeID = @FeeTypeID,
	MoneyTypeID = @MoneyTypeID,
	Amount = @Amount,
	UnitPrice = @UnitPrice,
	UnitNumber = @UnitNumber,
	AccountID = @AccountID,
	BranchID = @BranchID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	BalanceStatusID = @BalanceStatusID,
	Memo = @Memo
WHERE JobBalanceID = @JobBalanceID;
GO

CREATE PROCEDURE DeleteJobBalance
	@JobBalanceID nvarchar(20)
AS
DELETE FROM JobBalance WHERE JobBalanceID = @JobBalanceID;
GO

-- JobCheckList

CREATE PROCEDURE GetJobCheckListByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobCheckList WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobCheckListByJobCheckListID
	@JobCheckListID nvarchar(20)
AS
SELECT * FROM JobCheckList WHERE JobCheckListID = @JobCheckListID;
GO

CREATE PROCEDURE InsertJobCheckList
	@JobCheckListID nvarchar(10),
	@JobCheckListDisplayName nvarchar(30),
	@DoDesc nvarchar(60),
	@UnDoDesc nvarchar(60),
	@IsPublicDefault bit,
	@SN int,
	@Memo nvarchar(128)
AS
INSERT INTO JobCheckList (
	JobCheckListID, JobCheckListDisplayName, DoDesc, UnDoDesc, IsPublicDefault, SN, Memo)
VALUES (
	@JobCheckListID, @JobCheckListDisplayName, @DoDesc, @UnDoDesc, @IsPublicDefault, @SN, @Memo);
GO

CREATE PROCEDURE UpdateJobCheckList
	@JobCheckListID nvarchar(10),
	@JobCheckListDisplayName nvarchar(30),
	@DoDesc nvarchar(60),
	@UnDoDesc nvarchar(60),
	@IsPublicDefault bit,
	@SN int,
	@Memo nvarchar(128)
AS
UPDATE JobCheckList SET
	JobCheckListDisplayName = @JobCheckListDisplayName,
	DoDesc = @DoDesc,
	UnDoDesc = @UnDoDesc,
	IsPublicDefault = @IsPublicDefault,
	SN = @SN,
	Memo = @Memo
WHERE JobCheckListID = @JobCheckListID;
GO

CREATE PROCEDURE DeleteJobCheckList
	@JobCheckListID nvarchar(20)
AS
DELETE FROM JobCheckList WHERE JobCheckListID = @JobCheckListID;
GO

-- JobCheckListCondition

CREATE PROCEDURE GetJobCheckListConditionByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobCheckListCondition WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobCheckListConditionByJobCheckListConditionID
	@JobCheckListConditionID nvarchar(20)
AS
SELECT * FROM JobCheckListCondition WHERE JobCheckListConditionID = @JobCheckListConditionID;
GO

CREATE PROCEDURE InsertJobCheckListCondition
	@JobCheckListConditionID nvarchar(10),
	@ConditionName nvarchar(30),
	@ConditionExp nvarchar(256),
	@SN int,
	@Memo nvarchar(128)
AS
INSERT INTO JobCheckListCondition (
	JobCheckListConditionID, ConditionName, ConditionExp, SN, Memo)
VALUES (
	@JobCheckListConditionID, @ConditionName, @ConditionExp, @SN, @Memo);
GO

CREATE PROCEDURE UpdateJobCheckListCondition
	@JobCheckListConditionID nvarchar(10),
	@ConditionName nvarchar(30),
	@ConditionExp nvarchar(256),
	@SN int,
	@Memo nvarchar(128)
AS
UPDATE JobCheckListCondition SET
	ConditionName = @ConditionName,
	ConditionExp = @ConditionExp,
	SN = @SN,
	Memo = @Memo
WHERE JobCheckListConditionID = @JobCheckListConditionID;
GO

CREATE PROCEDURE DeleteJobCheckListCondition
	@JobCheckListConditionID nvarchar(20)
AS
DELETE FROM JobCheckListCondition WHERE JobCheckListConditionID = @JobCheckListConditionID;
GO

-- JobCheckListDef

CREATE PROCEDURE GetJobCheckListDefByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobCheckListDef WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobCheckListDefByJobCheckListDefID
	@JobCheckListDefID nvarchar(20)
AS
SELECT * FROM JobCheckListDef WHERE JobCheckListDefID = @JobCheckListDefID;
GO

CREATE PROCEDURE InsertJobCheckListDef
	@JobCheckListDefID nvarchar(10),
	@JobCheckListConditionID nvarchar(10),
	@JobCheckListID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO JobCheckListDef (
	JobCheckListDefID, JobCheckListConditionID, JobCheckListID, Memo)
VALUES (
	@JobCheckListDefID, @JobCheckListConditionID, @JobCheckListID, @Memo);
GO

CREATE PROCEDURE UpdateJobCheckListDef
	@JobCheckListDefID nvarchar(10),
	@JobCheckListConditionID nvarchar(10),
	@JobCheckListID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE JobCheckListDef SET
	JobCheckListConditionID = @JobCheckListConditionID,
	JobCheckListID = @JobCheckListID,
	Memo = @Memo
WHERE JobCheckListDefID = @JobCheckListDefID;
GO

CREATE PROCEDURE DeleteJobCheckListDef
	@JobCheckListDefID nvarchar(20)
AS
DELETE FROM JobCheckListDef WHERE JobCheckListDefID = @JobCheckListDefID;
GO

-- JobCoPrincipal

CREATE PROCEDURE GetJobCoPrincipalByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobCoPrincipal WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobCoPrincipalByJobCoPrincipalID
	@JobCoPrincipalID nvarchar(20)
AS
SELECT * FROM JobCoPrincipal WHERE JobCoPrincipalID = @JobCoPrincipalID;
GO

CREATE PROCEDURE InsertJobCoPrincipal
	@JobCoPrincipalID nvarchar(10),
	@JobID nvarchar(20),
	@CoPrincipalID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO JobCoPrincipal (
	JobCoPrincipalID, JobID, CoPrincipalID, Memo)
VALUES (
	@JobCoPrincipalID, @JobID, @CoPrincipalID, @Memo);
GO

CREATE PROCEDURE UpdateJobCoPrincipal
	@JobCoPrincipalID nvarchar(10),
	@JobID nvarchar(20),
	@CoPrincipalID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE JobCoPrincipal SET
	JobID = @JobID,
	CoPrincipalID = @CoPrincipalID,
	Memo = @Memo
WHERE JobCoPrincipalID = @JobCoPrincipalID;
GO

CREATE PROCEDURE DeleteJobCoPrincipal
	@JobCoPrincipalID nvarchar(20)
AS
DELETE FROM JobCoPrincipal WHERE JobCoPrincipalID = @JobCoPrincipalID;
GO

-- JobCustoms

CREATE PROCEDURE GetJobCustomsByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobCustoms WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobCustomsByJobCustomsID
	@JobCustomsID nvarchar(20)
AS
SELECT * FROM JobCustoms WHERE JobCustomsID = @JobCustomsID;
GO

CREATE PROCEDURE InsertJobCustoms
	@JobCustomsID nvarchar(10),
	@JobID nvarchar(20),
	@CustomsFee decimal(18, 4),
	@CustomsFeeDetail nvarchar(512),
	@GoodsName nvarchar(60),
	@Pieces int,
	@IsReturnTax nvarchar(30),
	@ReturnTaxAddress nvarchar(60),
	@IsAccept bit,
	@IsData bit,
	@IsNumber bit,
	@IsSubmit bit,
	@IsCheck bit,
	@IsDischarged bit,
	@IsReturnDoc bit,
	@IsReturnCustomer bit,
	@IsFinishCustoms bit,
	@Creator nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
INSERT INTO JobCustoms (
	JobCustomsID, JobID, CustomsFee, CustomsFeeDetail, GoodsName, Pieces, IsReturnTax,
	ReturnTaxAddress, IsAccept, IsData, IsNumber, IsSubmit, IsCheck, IsDischarged, IsReturnDoc,
	IsReturnCustomer, IsFinishCustoms, Creator, CreateTime, Memo)
VALUES (
	@JobCustomsID, @JobID, @CustomsFee, @CustomsFeeDetail, @GoodsName, @Pieces, @IsReturnTax,
	@ReturnTaxAddress, @IsAccept, @IsData, @IsNumber, @IsSubmit, @IsCheck, @IsDischarged,
	@IsReturnDoc, @IsReturnCustomer, @IsFinishCustoms, @Creator, @CreateTime, @Memo);
GO

CREATE PROCEDURE UpdateJobCustoms
	@JobCustomsID nvarchar(10),
	@JobID nvarchar(20),
	@CustomsFee decimal(18, 4),
	@CustomsFeeDetail nvarchar(512),
	@GoodsName nvarchar(60),
	@Pieces int,
	@IsReturnTax nvarchar(30),
	@ReturnTaxAddress nvarchar(60),
	@IsAccept bit,
	@IsData bit,
	@IsNumber bit,
	@IsSubmit bit,
	@IsCheck bit,
	@IsDischarged bit,
	@IsReturnDoc bit,
	@IsReturnCustomer bit,
	@IsFinishCustoms bit,
	@Creator nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
UPDATE JobCustoms SET
	JobID = @JobID,
	CustomsFee = @CustomsFee,
	CustomsFeeDetail = @CustomsFeeDetail,
	GoodsName = @GoodsName,
	Pieces = @Pieces,
	IsReturnTax = @IsReturnTax,
	ReturnTaxAddress = @ReturnTaxAddress,
	IsAccept = @IsAccept,
	IsData = @IsData,
	IsNumber = @IsNumber,
	IsSubmit = @IsSubmit,
	IsCheck = @IsCheck,
	IsDischarged = @IsDischarged,
	IsReturnDoc = @IsReturnDoc,
	IsReturnCustomer = @IsReturnCustomer,
	IsFinishCustoms = @IsFinishCustoms,
	Creator = @Creator,
	CreateTime = @CreateTime,
	Memo = @Memo
WHERE JobCustomsID = @JobCustomsID;
GO

CREATE PROCEDURE DeleteJobCustoms
	@JobCustomsID nvarchar(20)
AS
DELETE FROM JobCustoms WHERE JobCustomsID = @JobCustomsID;
GO

-- JobDocTrack

CREATE PROCEDURE GetJobDocTrackByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobDocTrack WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobDocTrackByJobDocTrackID
	@JobDocTrackID nvarchar(20)
AS
SELECT * FROM JobDocTrack WHERE JobDocTrackID = @JobDocTrackID;
GO

CREATE PROCEDURE InsertJobDocTrack
	@JobDocTrackID nvarchar(10),
	@JobID nvarchar(20),
	@JobDocTypeID nvarchar(10),
	@JobDocTitle nvarchar(128),
	@JobDocNo nvarchar(60),
	@Pieces int,
	@RecvDate smalldatetime,
	@RecvRemark nvarchar(60),
	@RecvHandler nvarchar(30),
	@PostDate smalldatetime,
	@PostRemark nvarchar(60),
	@PostHandler nvarchar(30),
	@ReturnDate smalldatetime,
	@ReturnRemark nvarchar(60),
	@ReturnHandler nvarchar(30),
	@BackToCustDate smalldatetime,
	@BackToCustRemark nvarchar(60),
	@BackToCustHandler nvarchar(30),
	@BranchID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@UpdaterID nvarchar(10),
	@UpdateTime smalldatetime,
	@Memo nvarchar(128)
AS
INSERT INTO JobDocTrack (
	JobDocTrackID, JobID, JobDocTypeID, JobDocTitle, JobDocNo, Pieces, RecvDate, RecvRemark,
	RecvHandler, PostDate, PostRemark, PostHandler, ReturnDate, ReturnRemark, ReturnHandler,
	BackToCustDate, BackToCustRemark, BackToCustHandler, BranchID, Creator, CreateTime, UpdaterID,
	UpdateTime, Memo)
VALUES (
	@JobDocTrackID, @JobID, @JobDocTypeID, @JobDocTitle, @JobDocNo, @Pieces, @RecvDate, @RecvRemark,
	@RecvHandler, @PostDate, @PostRemark, @PostHandler, @ReturnDate, @ReturnRemark, @ReturnHandler,
	@BackToCustDate, @BackToCustRemark, @BackToCustHandler, @BranchID, @Creator, @CreateTime,
	@UpdaterID, @UpdateTime, @Memo);
GO

CREATE PROCEDURE UpdateJobDocTrack
	@JobDocTrackID nvarchar(10),
	@JobID nvarchar(20),
	@JobDocTypeID nvarchar(10),
	@JobDocTitle nvarchar(128),
	@JobDocNo nvarchar(60),
	@Pieces int,
	@RecvDate smalldatetime,
	@RecvRemark nvarchar(60),
	@RecvHandler nvarchar(30),
	@PostDate smalldatetime,
	@PostRemark nvarchar(60),
	@PostHandler nvarchar(30),
	@ReturnDate smalldatetime,
	@ReturnRemark nvarchar(60),
	@ReturnHandler nvarchar(30),
	@BackToCustDate smalldatetime,
	@BackToCustRemark nvarchar(60),
	@BackToCustHandler nvarchar(30),
	@BranchID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@UpdaterID nvarchar(10),
	@UpdateTime smalldatetime,
	@Memo nvarchar(128)
AS
UPDATE JobDocTrack SET
	JobID = @JobID,
	JobDocTypeID = @JobDocTypeID,
	JobDocTitle = @JobDocTitle,
	JobDocNo = @JobDocNo,
	Pieces = @Pieces,
	RecvDate = @RecvDate,
	RecvRemark = @RecvRemark,
	RecvHandler = @RecvHandler,
	PostDate = @PostDate,
	PostRemark = @PostRemark,
	PostHandler = @PostHandler,
	ReturnDate = @ReturnDate,
	ReturnRemark = @ReturnRemark,
	ReturnHandler = @ReturnHandler,
	BackToCustDate = @BackToCustDate,
	BackToCustRemark = @BackToCustRemark,
	BackToCustHandler = @BackToCustHandler,
	BranchID = @BranchID,
	Creator = @Creator,
	CreateTime = @CreateTime,
	UpdaterID = @UpdaterID,
	UpdateTime = @UpdateTime,
	Memo = @Memo
WHERE JobDocTrackID = @JobDocTrackID;
GO

CREATE PROCEDURE DeleteJobDocTrack
	@JobDocTrackID nvarchar(20)
AS
DELETE FROM JobDocTrack WHERE JobDocTrackID = @JobDocTrackID;
GO

-- JobFeeConfirm

CREATE PROCEDURE GetJobFeeConfirmByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobFeeConfirm WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobFeeConfirmByJobFeeConfirmID
	@JobFeeConfirmID nvarchar(20)
AS
SELECT * FROM JobFeeConfirm WHERE JobFeeConfirmID = @JobFeeConfirmID;
GO

CREATE PROCEDURE InsertJobFeeConfirm
	@JobFeeConfirmID nvarchar(10),
	@JobID nvarchar(20),
	@CoagentID nvarchar(10),
	@JobBalanceID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO JobFeeConfirm (
	JobFeeConfirmID, JobID, CoagentID, JobBalanceID, Memo)
VALUES (
	@JobFeeConfirmID, @JobID, @CoagentID, @JobBalanceID, @Memo);
GO

CREATE PROCEDURE UpdateJobFeeConfirm
	@JobFeeConfirmID nvarchar(10),
	@JobID nvarchar(20),
	@CoagentID nvarchar(10),
	@JobBalanceID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE JobFeeConfirm SET
	JobID = @JobID,
	CoagentID = @CoagentID,
	JobBalanceID = @JobBalanceID,
	Memo = @Memo
WHERE JobFeeConfirmID = @JobFeeConfirmID;
GO

CREATE PROCEDURE DeleteJobFeeConfirm
	@JobFeeConfirmID nvarchar(20)
AS
DELETE FROM JobFeeConfirm WHERE JobFeeConfirmID = @JobFeeConfirmID;
GO

-- JobFile

CREATE PROCEDURE GetJobFileByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobFile WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobFileByJobFileID
	@JobFileID nvarchar(20)
AS
SELECT * FROM JobFile WHERE JobFileID = @JobFileID;
GO

CREATE PROCEDURE InsertJobFile
	@JobFileID nvarchar(10),
	@JobID nvarchar(20),
	@OrderFormID nvarchar(20),
	@JobFileCatalogID nvarchar(10),
	@JobFileTypeID nvarchar(10),
	@FileNo nvarchar(20),
	@FileName nvarchar(50),
	@FileDesc nvarchar(60),
	@FileContent text,
	@TemplateID nvarchar(10),
	@CoagentInterfaceID nvarchar(10),
	@ExternalNo nvarchar(30),
	@ReturnContent text,
	@JobFileStatusTime datetime,
	@VerifyCode nvarchar(20),
	@TlxReleaseNo nvarchar(30),
	@ContractNo nvarchar(60),
	@SVVDNo nvarchar(60),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@JobFileStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO JobFile (
	JobFileID, JobID, OrderFormID, JobFileCatalogID, JobFileTypeID, FileNo, FileName, FileDesc,
	FileContent, TemplateID, CoagentInterfaceID, ExternalNo, ReturnContent, JobFileStatusTime,
	VerifyCode, TlxReleaseNo, ContractNo, SVVDNo, Creator, CreateTime, JobFileStatusID, Memo)
VALUES (
	@JobFileID, @JobID, @OrderFormID, @JobFileCatalogID, @JobFileTypeID, @FileNo, @FileName,
	@FileDesc, @FileContent, @TemplateID, @CoagentInterfaceID, @ExternalNo, @ReturnContent,
	@JobFileStatusTime, @VerifyCode, @TlxReleaseNo, @ContractNo, @SVVDNo, @Creator, @CreateTime,
	@JobFileStatusID, @Memo);
GO

CREATE PROCEDURE UpdateJobFile
	@JobFileID nvarchar(10),
	@JobID nvarchar(20),
	@OrderFormID nvarchar(20),
	@JobFileCatalogID nvarchar(10),
	@JobFileTypeID nvarchar(10),
	@FileNo nvarchar(20),
	@FileName nvarchar(50),
	@FileDesc nvarchar(60),
	@FileContent text,
	@TemplateID nvarchar(10),
	@CoagentInterfaceID nvarchar(10),
	@ExternalNo nvarchar(30),
	@ReturnContent text,
	@JobFileStatusTime datetime,
	@VerifyCode nvarchar(20),
	@TlxReleaseNo nvarchar(30),
	@ContractNo nvarchar(60),
	@SVVDNo nvarchar(60),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@JobFileStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE JobFile SET
	JobID = @JobID,
	OrderFormID = @OrderFormID,
	JobFileCatalogID = @JobFileCatalogID,
	JobFileTypeID = @JobFileTypeID,
	FileNo = @FileNo,
	FileName = @FileName,
	FileDesc = @FileDesc,
	FileContent = @FileContent,
	TemplateID = @TemplateID,
	CoagentInterfaceID = @CoagentInterfaceID,
	ExternalNo = @ExternalNo,
	ReturnContent = @ReturnContent,
	JobFileStatusTime = @JobFileStatusTime,
	VerifyCode = @VerifyCode,
	TlxReleaseNo = @TlxReleaseNo,
	ContractNo = @ContractNo,
	SVVDNo = @SVVDNo,
	Creator = @Creator,
	CreateTime = @CreateTime,
	JobFileStatusID = @JobFileStatusID,
	Memo = @Memo
WHERE JobFileID = @JobFileID;
GO

CREATE PROCEDURE DeleteJobFile
	@JobFileID nvarchar(20)
AS
DELETE FROM JobFile WHERE JobFileID = @JobFileID;
GO

-- JobGoods

CREATE PROCEDURE GetJobGoodsByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobGoods WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobGoodsByJobGoodsID
	@JobGoodsID nvarchar(20)
AS
SELECT * FROM JobGoods WHERE JobGoodsID = @JobGoodsID;
GO

CREATE PROCEDURE InsertJobGoods
	@JobGoodsID nvarchar(10),
	@JobID nvarchar(20),
	@PackTypeID nvarchar(10),
	@ContainerSizeID nvarchar(10),
	@ContainerNumber nvarchar(60),
	@SealNumber nvarchar(60),
	@Piece int,
	@GrossWeight decimal(18, 4),
	@Measurement decimal(18, 4),
	@GoodsName nvarchar(60),
	@SO nvarchar(30),
	@JobTruckID nvarchar(10),
	@HouseBLFileID nvarchar(10),
	@MasterBLFileID nvarchar(10),
	@WareHouseInfo nvarchar(60),
	@TruckNumber nvarchar(30),
	@DriverName nvarchar(30),
	@DriverMobile nvarchar(30),
	@StartDate nvarchar(30),
	@EstimateRunTime nvarchar(30),
	@FactArriveDate nvarchar(30),
	@EstimateLeaveDate nvarchar(30),
	@FactLeaveDate nvarchar(30),
	@Memo nvarchar(128),
	@Memo1 nvarchar(128)
AS
INSERT INTO JobGoods (
	JobGoodsID, JobID, PackTypeID, ContainerSizeID, ContainerNumber, SealNumber, Piece, GrossWeight,
	Measurement, GoodsName, SO, JobTruckID, HouseBLFileID, MasterBLFileID, WareHouseInfo,
	TruckNumber, DriverName, DriverMobile, StartDate, EstimateRunTime, FactArriveDate,
	EstimateLeaveDate, FactLeaveDate, Memo, Memo1)
VALUES (
	@JobGoodsID, @JobID, @PackTypeID, @ContainerSizeID, @ContainerNumber, @SealNumber, @Piece,
	@GrossWeight, @Measurement, @GoodsName, @SO, @JobTruckID, @HouseBLFileID, @MasterBLFileID,
	@WareHouseInfo, @TruckNumber, @DriverName, @DriverMobile, @StartDate, @EstimateRunTime,
	@FactArriveDate, @EstimateLeaveDate, @FactLeaveDate, @Memo, @Memo1);
GO

CREATE PROCEDURE UpdateJobGoods
	@JobGoodsID nvarchar(10),
	@JobID nvarchar(20),
	@PackTypeID nvarchar(10),
	@ContainerSizeID nvarchar(10),
	@ContainerNumber nvarchar(60),
	@SealNumber nvarchar(60),
	@Piece int,
	@GrossWeight decimal(18, 4),
	@Measurement decimal(18, 4),
	@GoodsName nvarchar(60),
	@SO nvarchar(30),
	@JobTruckID nvarchar(10),
	@HouseBLFileID nvarchar(10),
	@MasterBLFileID nvarchar(10),
	@WareHouseInfo nvarchar(60),
	@TruckNumber nvarchar(30),
	@DriverName nvarchar(30),
	@DriverMobile nvarchar(30),
	@StartDate nvarchar(30),
	@EstimateRunTime nvarchar(30),
	@FactArriveDate nvarchar(30),
	@EstimateLeaveDate nvarchar(30),
	@FactLeaveDate nvarchar(30),
	@Memo nvarchar(128),
	@Memo1 nvarchar(128)
AS
UPDATE JobGoods SET
	JobID = @JobID,
	PackTypeID = @PackTypeID,
	ContainerSizeID = @ContainerSizeID,
	ContainerNumber = @ContainerNumber,
	SealNumber = @SealNumber,
	Piece = @Piece,
	GrossWeight = @GrossWeight,
	Measurement = @Measurement,
	GoodsName = @GoodsName,
	SO = @SO,
	JobTruckID = @JobTruckID,
	HouseBLFileID = @HouseBLFileID,
	MasterBLFileID = @MasterBLFileID,
	WareHouseInfo = @WareHouseInfo,
	TruckNumber = @TruckNumber,
	DriverName = @DriverName,
	DriverMobile = @DriverMobile,
	StartDate = @StartDate,
	EstimateRunTime = @EstimateRunTime,
	FactArriveDate = @FactArriveDate,
	EstimateLeaveDate = @EstimateLeaveDate,
	FactLeaveDate = @FactLeaveDate,
	Memo = @Memo,
	Memo1 = @Memo1
WHERE JobGoodsID = @JobGoodsID;
GO

CREATE PROCEDURE DeleteJobGoods
	@JobGoodsID nvarchar(20)
AS
DELETE FROM JobGoods WHERE JobGoodsID = @JobGoodsID;
GO

-- JobTruck

CREATE PROCEDURE GetJobTruckByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobTruck WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobTruckByJobTruckID
	@JobTruckID nvarchar(20)
AS
SELECT * FROM JobTruck WHERE JobTruckID = @JobTruckID;
GO

CREATE PROCEDURE InsertJobTruck
	@JobTruckID nvarchar(10),
	@JobID nvarchar(20),
	@TruckerID nvarchar(10),
	@TruckerPIC nvarchar(30),
	@TruckerTEL nvarchar(30),
	@TruckerFAX nvarchar(30),
	@TruckerMobile nvarchar(30),
	@TruckerEmail nvarchar(30),
	@TruckerMsn nvarchar(30),
	@IsDriverBook bit,
	@TruckingCharge money,
	@PickupStackID nvarchar(10),
	@DeliveryStackID nvarchar(10),
	@PickupAddressInfo nvarchar(256),
	@CloseSite nvarchar(60),
	@TransferSite nvarchar(60),
	@TruckFileContent image,
	@TemplateID nvarchar(10),
	@IsAccept bit,
	@IsDepart bit,
	@IsPickupContainer bit,
	@IsEntryPort bit,
	@IsReturnContainer bit,
	@IsFinish bit,
	@Creator nvarchar(10),
	@CreateTime datetime,
	@JobTruckStatusID nvarchar(10),
	@Memo nvarchar(256)
AS
INSERT INTO JobTruck (
	JobTruckID, JobID, TruckerID, TruckerPIC, TruckerTEL, TruckerFAX, TruckerMobile, TruckerEmail,
	TruckerMsn, IsDriverBook, TruckingCharge, PickupStackID, DeliveryStackID, PickupAddressInfo,
	CloseSite, TransferSite, TruckFileContent, TemplateID, IsAccept, IsDepart, IsPickupContainer,
	IsEntryPort, IsReturnContainer, IsFinish, Creator, CreateTime, JobTruckStatusID, Memo)
VALUES (
	@JobTruckID, @JobID, @TruckerID, @TruckerPIC, @TruckerTEL, @TruckerFAX, @TruckerMobile,
	@TruckerEmail, @TruckerMsn, @IsDriverBook, @TruckingCharge, @PickupStackID, @DeliveryStackID,
	@PickupAddressInfo, @CloseSite, @TransferSite, @TruckFileContent, @TemplateID, @IsAccept,
	@IsDepart, @IsPickupContainer, @IsEntryPort, @IsReturnContainer, @IsFinish, @Creator,
	@CreateTime, @JobTruckStatusID, @Memo);
GO

CREATE PROCEDURE UpdateJobTruck
	@JobTruckID nvarchar(10),
	@JobID nvarchar(20),
	@TruckerID nvarchar(10),
	@TruckerPIC nvarchar(30),
	@TruckerTEL nvarchar(30),
	@TruckerFAX nvarchar(30),
	@TruckerMobile nvarchar(30),
	@TruckerEmail nvarchar(30),
	@TruckerMsn nvarchar(30),
	@IsDriverBook bit,
	@TruckingCharge money,
	@PickupStackID nvarchar(10),
	@DeliveryStackID nvarchar(10),
	@PickupAddressInfo nvarchar(256),
	@CloseSite nvarchar(60),
	@TransferSite nvarchar(60),
	@TruckFileContent image,
	@TemplateID nvarchar(10),
	@IsAccept bit,
	@IsDepart bit,
	@IsPickupContainer bit,
	@IsEntryPort bit,
	@IsReturnContainer bit,
	@IsFinish bit,
	@Creator nvarchar(10),
	@CreateTime datetime,
	@JobTruckStatusID nvarchar(10),
	@Memo nvarchar(256)
AS
UPDATE JobTruck SET
	JobID = @JobID,
	TruckerID = @TruckerID,
	TruckerPIC = @TruckerPIC,
	TruckerTEL = @TruckerTEL,
	TruckerFAX = @TruckerFAX,
	TruckerMobile = @TruckerMobile,
	TruckerEmail = @TruckerEmail,
	TruckerMsn = @TruckerMsn,
	IsDriverBook = @IsDriverBook,
	TruckingCharge = @TruckingCharge,
	PickupStackID = @PickupStackID,
	DeliveryStackID = @DeliveryStackID,
	PickupAddressInfo = @PickupAddressInfo,
	CloseSite = @CloseSite,
	TransferSite = @TransferSite,
	TruckFileContent = @TruckFileContent,
	TemplateID = @TemplateID,
	IsAccept = @IsAccept,
	IsDepart = @IsDepart,
	IsPickupContainer = @IsPickupContainer,
	IsEntryPort = @IsEntryPort,
	IsReturnContainer = @IsReturnContainer,
	IsFinish = @IsFinish,
	Creator = @Creator,
	CreateTime = @CreateTime,
	JobTruckStatusID = @JobTruckStatusID,
	Memo = @Memo
WHERE JobTruckID = @JobTruckID;
GO

CREATE PROCEDURE DeleteJobTruck
	@JobTruckID nvarchar(20)
AS
DELETE FROM JobTruck WHERE JobTruckID = @JobTruckID;
GO

-- JobTruckPickInfo

CREATE PROCEDURE GetJobTruckPickInfoByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM JobTruckPickInfo WHERE ' + @Condition);
GO

CREATE PROCEDURE GetJobTruckPickInfoByJobTruckPickInfoID
	@JobTruckPickInfoID nvarchar(20)
AS
SELECT * FROM JobTruckPickInfo WHERE JobTruckPickInfoID = @JobTruckPickInfoID;
GO

CREATE PROCEDURE InsertJobTruckPickInfo
	@JobTruckPickInfoID nvarchar(10),
	@JobTruckID nvarchar(10),
	@FactoryName nvarchar(128),
	@FactoryAddress nvarchar(128),
	@PickupDate smalldatetime,
	@PickupTime nvarchar(20),
	@FactoryContact nvarchar(30),
	@FactoryTel nvarchar(20),
	@FactoryFax nvarchar(20),
	@FactoryMobile nvarchar(20),
	@Memo nvarchar(60)
AS
INSERT INTO JobTruckPickInfo (
	JobTruckPickInfoID, JobTruckID, FactoryName, FactoryAddress, PickupDate, PickupTime,
	FactoryContact, FactoryTel, FactoryFax, FactoryMobile, Memo)
VALUES (
	@JobTruckPickInfoID, @JobTruckID, @FactoryName, @FactoryAddress, @PickupDate, @PickupTime,
	@FactoryContact, @FactoryTel, @FactoryFax, @FactoryMobile, @Memo);
GO

CREATE PROCEDURE UpdateJobTruckPickInfo
	@JobTruckPickInfoID nvarchar(10),
	@JobTruckID nvarchar(10),
	@FactoryName nvarchar(128),
	@FactoryAddress nvarchar(128),
	@PickupDate smalldatetime,
	@PickupTime nvarchar(20),
	@FactoryContact nvarchar(30),
	@FactoryTel nvarchar(20),
	@FactoryFax nvarchar(20),
	@FactoryMobile nvarchar(20),
	@Memo nvarchar(60)
AS
UPDATE JobTruckPickInfo SET
	JobTruckID = @JobTruckID,
	FactoryName = @FactoryName,
	FactoryAddress = @FactoryAddress,
	PickupDate = @PickupDate,
	PickupTime = @PickupTime,
	FactoryContact = @FactoryContact,
	FactoryTel = @FactoryTel,
	FactoryFax = @FactoryFax,
	FactoryMobile = @FactoryMobile,
	Memo = @Memo
WHERE JobTruckPickInfoID = @JobTruckPickInfoID;
GO

CREATE PROCEDURE DeleteJobTruckPickInfo
	@JobTruckPickInfoID nvarchar(20)
AS
DELETE FROM JobTruckPickInfo WHERE JobTruckPickInfoID = @JobTruckPickInfoID;
GO

-- KBControl

CREATE PROCEDURE GetKBControlByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM KBControl WHERE ' + @Condition);
GO

CREATE PROCEDURE GetKBControlByKBControlID
	@KBControlID nvarchar(20)
AS
SELECT * FROM KBControl WHERE KBControlID = @KBControlID;
GO

CREATE PROCEDURE InsertKBControl
	@KBControlID nvarchar(10),
	@KBItemID nvarchar(10),
	@ControlName nvarchar(30),
	@Memo nvarchar(60)
AS
INSERT INTO KBControl (
	KBControlID, KBItemID, ControlName, Memo)
VALUES (
	@KBControlID, @KBItemID, @ControlName, @Memo);
GO

CREATE PROCEDURE UpdateKBControl
	@KBControlID nvarchar(10),
	@KBItemID nvarchar(10),
	@ControlName nvarchar(30),
	@Memo nvarchar(60)
AS
UPDATE KBControl SET
	KBItemID = @KBItemID,
	ControlName = @ControlName,
	Memo = @Memo
WHERE KBControlID = @KBControlID;
GO

CREATE PROCEDURE DeleteKBControl
	@KBControlID nvarchar(20)
AS
DELETE FROM KBControl WHERE KBControlID = @KBControlID;
GO

-- MoneyType

CREATE PROCEDURE GetMoneyTypeByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM MoneyType WHERE ' + @Condition);
GO

CREATE PROCEDURE GetMoneyTypeByMoneyTypeID
	@MoneyTypeID nvarchar(20)
AS
SELECT * FROM MoneyType WHERE MoneyTypeID = @MoneyTypeID;
GO

CREATE PROCEDURE InsertMoneyType
	@MoneyTypeID nvarchar(10),
	@FSID nvarchar(30),
	@Symbol nvarchar(20),
	@LocaleID int,
	@IsSettle bit,
	@MoneyTypeCode nvarchar(20),
	@MoneyTypeDefCN nvarchar(60),
	@MoneyTypeDefEN nvarchar(60),
	@MoneyTypeDefBIG nvarchar(60),
	@Memo nvarchar(128)
AS
INSERT INTO MoneyType (
	MoneyTypeID, FSID, Symbol, LocaleID, IsSettle, MoneyTypeCode, MoneyTypeDefCN, MoneyTypeDefEN,
	MoneyTypeDefBIG, Memo)
VALUES (
	@MoneyTypeID, @FSID, @Symbol, @LocaleID, @IsSettle, @MoneyTypeCode, @MoneyTypeDefCN,
	@MoneyTypeDefEN, @MoneyTypeDefBIG, @Memo);
GO

CREATE PROCEDURE UpdateMoneyType
	@MoneyTypeID nvarchar(10),
	@FSID nvarchar(30),
	@Symbol nvarchar(20),
	@LocaleID int,
	@IsSettle bit,
	@MoneyTypeCode nvarchar(20),
	@MoneyTypeDefCN nvarchar(60),
	@MoneyTypeDefEN nvarchar(60),
	@MoneyTypeDefBIG nvarchar(60),
	@Memo nvarchar(128)
AS
UPDATE MoneyType SET
	FSID = @FSID,
	Symbol = @Symbol,
	LocaleID = @LocaleID,
	IsSettle = @IsSettle,
	MoneyTypeCode = @MoneyTypeCode,
	MoneyTypeDefCN = @MoneyTypeDefCN,
	MoneyTypeDefEN = @MoneyTypeDefEN,
	MoneyTypeDefBIG = @MoneyTypeDefBIG,
	Memo = @Memo
WHERE MoneyTypeID = @MoneyTypeID;
GO

CREATE PROCEDURE DeleteMoneyType
	@MoneyTypeID nvarchar(20)
AS
DELETE FROM MoneyType WHERE MoneyTypeID = @MoneyTypeID;
GO

-- Notice

CREATE PROCEDURE GetNoticeByCondition
	@Condition nvarchar(256)
AS
EXEC('SELECT * FROM Notice WHERE ' + @Condition);
GO

CREATE PROCEDURE GetNoticeByNoticeID
	@NoticeID nvarchar(20)
AS
SELECT * FROM Notice WHERE NoticeID = @NoticeID;
GO

CREATE PROCEDURE InsertNotice
	@NoticeID nvarchar(10),
	@OperatorID nvarchar(10),
	@BranchID nvarchar(10),
	@NoticeTypeID nvarchar(10),
	@Title nvarchar(30),
	@Content nvarchar(1024),
	@Attribute1 nvarchar(30),
	@Attribute2 nvarchar(30),
	@Attribute3 nvarchar(30),
	@Attribute4 nvarchar(30),
	@IsNeedGrand bit,
	@Creator nvarchar(10),
	@CreateTime datetime,
	@NoticeStatusID nvarchar(10),
	@Memo nvarchar(60)
AS
INSERT INTO Notice (
	NoticeID, OperatorID, BranchID, NoticeTypeID, Title, Content, Attribute1, Attribute2,
	Attribute3, Attribute4, IsNeedGrand, Creator, CreateTime, NoticeStatusID, Memo)
VALUES (
	@NoticeID, @OperatorID, @BranchID, @NoticeTypeID, @Title, @Content, @Attribute1, @Attribute2,
	@Attribute3, @Attribute4, @IsNeedGrand, @Creator, @CreateTime, @NoticeStatusID, @Memo);
GO

CREATE PROCEDURE UpdateNotice
	@NoticeID nvarchar(10),
	@OperatorID nvarchar(10),
	@BranchID nvarchar(10),
	@NoticeTypeID nvarchar(10),
	@Title nvarchar(30),
	@Content nvarchar(1024),
	@Attribute1 nvarchar(30),
	@Attribute2 nvarchar(30),
	@Attribute3 nvarchar(30),
	@Attribute4 nvarchar(30),
	@IsNeedGrand bit,
	@Creator nvarchar(10),
	@CreateTime datetime,
	@NoticeStatusID nvarchar(10),
	@Memo nvarchar(60)
AS
UPDATE Notice SET
	OperatorID = @OperatorID,
	BranchID = @BranchID,
	NoticeTypeID = @NoticeTypeID,
	Title = @Title,
	Content = @Content,
	Attribute1 = @Attribute1,
	Attribute2 = @Attribute2,
	Attribute3 = @Attribute3,
	Attribute4 = @Attribute4,
	IsNeedGrand = @IsNeedGrand,
	Creator = @Creator,
	CreateTime = @CreateTime,
	NoticeStatusID = @NoticeStatusID,
	Memo = @Memo
WHERE NoticeID = @NoticeID;
GO

CREATE PROCEDURE DeleteNotice
	@NoticeID nvarchar(20)
AS
DELETE FROM Notice WHERE NoticeID = @NoticeID;
GO

-- OAStatDaily

CREATE PROCEDURE GetOAStatDailyByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM OAStatDaily WHERE ' + @Condition);
GO

CREATE PROCEDURE GetOAStatDailyByOAStatDailyID
	@OAStatDailyID nvarchar(20)
AS
SELECT * FROM OAStatDaily WHERE OAStatDailyID = @OAStatDailyID;
GO

CREATE PROCEDURE InsertOAStatDaily
	@OAStatDailyID nvarchar(10),
	@StaffID nvarchar(10),
	@CPUProcessorId nvarchar(60),
	@StatDate datetime,
	@BeginTime datetime,
	@EndTime datetime,
	@Memo nvarchar(128)
AS
INSERT INTO OAStatDaily (
	OAStatDailyID, StaffID, CPUProcessorId, StatDate, BeginTime, EndTime, Memo)
VALUES (
	@OAStatDailyID, @StaffID, @CPUProcessorId, @StatDate, @BeginTime, @EndTime, @Memo);
GO

CREATE PROCEDURE UpdateOAStatDaily
	@OAStatDailyID nvarchar(10),
	@StaffID nvarchar(10),
	@CPUProcessorId nvarchar(60),
	@StatDate datetime,
	@BeginTime datetime,
	@EndTime datetime,
	@Memo nvarchar(128)
AS
UPDATE OAStatDaily SET
	StaffID = @StaffID,
	CPUProcessorId = @CPUProcessorId,
	StatDate = @StatDate,
	BeginTime = @BeginTime,
	EndTime = @EndTime,
	Memo = @Memo
WHERE OAStatDailyID = @OAStatDailyID;
GO

CREATE PROCEDURE DeleteOAStatDaily
	@OAStatDailyID nvarchar(20)
AS
DELETE FROM OAStatDaily WHERE OAStatDailyID = @OAStatDailyID;
GO

-- OAStatDailyTarget

CREATE PROCEDURE GetOAStatDailyTargetByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM OAStatDailyTarget WHERE ' + @Condition);
GO

CREATE PROCEDURE GetOAStatDailyTargetByOAStatDailyTargetID
	@OAStatDailyTargetID nvarchar(20)
AS
SELECT * FROM OAStatDailyTarget WHERE OAStatDailyTargetID = @OAStatDailyTargetID;
GO

CREATE PROCEDURE InsertOAStatDailyTarget
	@OAStatDailyTargetID nvarchar(10),
	@OAStatDailyID nvarchar(10),
	@OATargetTypeID nvarchar(10),
	@TargetValue int,
	@ActualValue int,
	@Memo nvarchar(128)
AS
INSERT INTO OAStatDailyTarget (
	OAStatDailyTargetID, OAStatDailyID, OATargetTypeID, TargetValue, ActualValue, Memo)
VALUES (
	@OAStatDailyTargetID, @OAStatDailyID, @OATargetTypeID, @TargetValue, @ActualValue, @Memo);
GO

CREATE PROCEDURE UpdateOAStatDailyTarget
	@OAStatDailyTargetID nvarchar(10),
	@OAStatDailyID nvarchar(10),
	@OATargetTypeID nvarchar(10),
	@TargetValue int,
	@ActualValue int,
	@Memo nvarchar(128)
AS
UPDATE OAStatDailyTarget SET
	OAStatDailyID = @OAStatDailyID,
	OATargetTypeID = @OATargetTypeID,
	TargetValue = @TargetValue,
	ActualValue = @ActualValue,
	Memo = @Memo
WHERE OAStatDailyTargetID = @OAStatDailyTargetID;
GO

CREATE PROCEDURE DeleteOAStatDailyTarget
	@OAStatDailyTargetID nvarchar(20)
AS
DELETE FROM OAStatDailyTarget WHERE OAStatDailyTargetID = @OAStatDailyTargetID;
GO

-- ObjectVersion

CREATE PROCEDURE GetObjectVersionByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM ObjectVersion WHERE ' + @Condition);
GO

CREATE PROCEDURE GetObjectVersionByObjectVersionID
	@ObjectVersionID nvarchar(20)
AS
SELECT * FROM ObjectVersion WHERE ObjectVersionID = @ObjectVersionID;
GO

CREATE PROCEDURE InsertObjectVersion
	@ObjectVersionID nvarchar(10),
	@ObjectName nvarchar(30),
	@ObjectVersion int,
	@Memo nvarchar(60)
AS
INSERT INTO ObjectVersion (
	ObjectVersionID, ObjectName, ObjectVersion, Memo)
VALUES (
	@ObjectVersionID, @ObjectName, @ObjectVersion, @Memo);
GO

CREATE PROCEDURE UpdateObjectVersion
	@ObjectVersionID nvarchar(10),
	@ObjectName nvarchar(30),
	@ObjectVersion int,
	@Memo nvarchar(60)
AS
UPDATE ObjectVersion SET
	ObjectName = @ObjectName,
	ObjectVersion = @ObjectVersion,
	Memo = @Memo
WHERE ObjectVersionID = @ObjectVersionID;
GO

CREATE PROCEDURE DeleteObjectVersion
	@ObjectVersionID nvarchar(20)
AS
DELETE FROM ObjectVersion WHERE ObjectVersionID = @ObjectVersionID;
GO

-- OfficialFile

CREATE PROCEDURE GetOfficialFileByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM OfficialFile WHERE ' + @Condition);
GO

CREATE PROCEDURE GetOfficialFileByOfficialFileID
	@OfficialFileID nvarchar(20)
AS
SELECT * FROM OfficialFile WHERE OfficialFileID = @OfficialFileID;
GO

CREATE PROCEDURE InsertOfficialFile
	@OfficialFileID nvarchar(10),
	@OfficialFileTypeID nvarchar(10),
	@FileDesc nvarchar(256),
	@FileName nvarchar(120),
	@FileNo nvarchar(20),
	@FileContent image,
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@Memo nvarchar(60)
AS
INSERT INTO OfficialFile (
	OfficialFileID, OfficialFileTypeID, FileDesc, FileName, FileNo, FileContent, Creator,
	CreateTime, Memo)
VALUES (
	@OfficialFileID, @OfficialFileTypeID, @FileDesc, @FileName, @FileNo, @FileContent, @Creator,
	@CreateTime, @Memo);
GO

CREATE PROCEDURE UpdateOfficialFile
	@OfficialFileID nvarchar(10),
	@OfficialFileTypeID nvarchar(10),
	@FileDesc nvarchar(256),
	@FileName nvarchar(120),
	@FileNo nvarchar(20),
	@FileContent image,
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@Memo nvarchar(60)
AS
UPDATE OfficialFile SET
	OfficialFileTypeID = @OfficialFileTypeID,
	FileDesc = @FileDesc,
	FileName = @FileName,
	FileNo = @FileNo,
	FileContent = @FileContent,
	Creator = @Creator,
	CreateTime = @CreateTime,
	Memo = @Memo
WHERE OfficialFileID = @OfficialFileID;
GO

CREATE PROCEDURE DeleteOfficialFile
	@OfficialFileID nvarchar(20)
AS
DELETE FROM OfficialFile WHERE OfficialFileID = @OfficialFileID;
GO

-- Operator

CREATE PROCEDURE GetOperatorByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM Operator WHERE ' + @Condition);
GO

CREATE PROCEDURE GetOperatorByOperatorID
	@OperatorID nvarchar(20)
AS
SELECT * FROM Operator WHERE OperatorID = @OperatorID;
GO

CREATE PROCEDURE InsertOperator
	@OperatorID nvarchar(10),
	@BranchID nvarchar(10),
	@FSID nvarchar(30),
	@OperatorTypeID nvarchar(10),
	@IsOP bit,
	@IsSales bit,
	@CoagentID nvarchar(10),
	@PasswdHash nvarchar(128),
	@PasswdSalt nvarchar(128),
	@OperatorName nvarchar(20),
	@OperatorNameEN nvarchar(20),
	@Phone nvarchar(30),
	@Fax nvarchar(30),
	@Mobile nvarchar(30),
	@EMail nvarchar(30),
	@Msn nvarchar(30),
	@EffTime datetime,
	@ExpTime datetime,
	@Memo nvarchar(128)
AS
INSERT INTO Operator (
	OperatorID, BranchID, FSID, OperatorTypeID, IsOP, IsSales, CoagentID, PasswdHash, PasswdSalt,
	OperatorName, OperatorNameEN, Phone, Fax, Mobile, EMail, Msn, EffTime, ExpTime, Memo)
VALUES (
	@OperatorID, @BranchID, @FSID, @OperatorTypeID, @IsOP, @IsSales, @CoagentID, @PasswdHash,
	@PasswdSalt, @OperatorName, @OperatorNameEN, @Phone, @Fax, @Mobile, @EMail, @Msn, @EffTime,
	@ExpTime, @Memo);
GO

CREATE PROCEDURE UpdateOperator
	@OperatorID nvarchar(10),
	@BranchID nvarchar(10),
	@FSID nvarchar(30),
	@OperatorTypeID nvarchar(10),
	@IsOP bit,
	@IsSales bit,
	@CoagentID nvarchar(10),
	@PasswdHash nvarchar(128),
	@PasswdSalt nvarchar(128),
	@OperatorName nvarchar(20),
	@OperatorNameEN nvarchar(20),
	@Phone nvarchar(30),
	@Fax nvarchar(30),
	@Mobile nvarchar(30),
	@EMail nvarchar(30),
	@Msn nvarchar(30),
	@EffTime datetime,
	@ExpTime datetime,
	@Memo nvarchar(128)
AS
UPDATE Operator SET
	BranchID = @BranchID,
	FSID = @FSID,
	OperatorTypeID = @OperatorTypeID,
	IsOP = @IsOP,
	IsSales = @IsSales,
	CoagentID = @CoagentID,
	PasswdHash = @PasswdHash,
	PasswdSalt = @PasswdSalt,
	OperatorName = @OperatorName,
	OperatorNameEN = @OperatorNameEN,
	Phone = @Phone,
	Fax = @Fax,
	Mobile = @Mobile,
	EMail = @EMail,
	Msn = @Msn,
	EffTime = @EffTime,
	ExpTime = @ExpTime,
	Memo = @Memo
WHERE OperatorID = @OperatorID;
GO

CREATE PROCEDURE DeleteOperator
	@OperatorID nvarchar(20)
AS
DELETE FROM Operator WHERE OperatorID = @OperatorID;
GO

-- OperatorDefaultWindow

CREATE PROCEDURE GetOperatorDefaultWindowByCondition
	@Condition varchar(2048)
AS
EXEC('SELECT * FROM OperatorDefaultWindow WHERE ' + @Condition);
GO

CREATE PROCEDURE GetOperatorDefaultWindowByOperatorDefaultWindowID
	@OperatorDefaultWindowID varchar(20)
AS
SELECT * FROM OperatorDefaultWindow WHERE OperatorDefaultWindowID = @OperatorDefaultWindowID;
GO

CREATE PROCEDURE InsertOperatorDefaultWindow
	@OperatorDefaultWindowID varchar(10),
	@OperatorID varchar(10),
	@SecuObjID varchar(10),
	@Memo varchar(128)
AS
INSERT INTO OperatorDefaultWindow (
	OperatorDefaultWindowID, OperatorID, SecuObjID, Memo)
VALUES (
	@OperatorDefaultWindowID, @OperatorID, @SecuObjID, @Memo);
GO

CREATE PROCEDURE UpdateOperatorDefaultWindow
	@OperatorDefaultWindowID varchar(10),
	@OperatorID varchar(10),
	@SecuObjID varchar(10),
	@Memo varchar(128)
AS
UPDATE OperatorDefaultWindow SET
	OperatorID = @OperatorID,
	SecuObjID = @SecuObjID,
	Memo = @Memo
WHERE OperatorDefaultWindowID = @OperatorDefaultWindowID;
GO

CREATE PROCEDURE DeleteOperatorDefaultWindow
	@OperatorDefaultWindowID varchar(20)
AS
DELETE FROM OperatorDefaultWindow WHERE OperatorDefaultWindowID = @OperatorDefaultWindowID;
GO

-- OperatorRole

CREATE PROCEDURE GetOperatorRoleByCondition
	@Condition varchar(256)
AS
EXEC('SELECT * FROM OperatorRole WHERE ' + @Condition);
GO

CREATE PROCEDURE GetOperatorRoleByOperatorRoleID
	@OperatorRoleID varchar(20)
AS
SELECT * FROM OperatorRole WHERE OperatorRoleID = @OperatorRoleID;
GO

CREATE PROCEDURE InsertOperatorRole
	@OperatorRoleID varchar(10),
	@OperatorID varchar(10),
	@RoleID varchar(10),
	@Memo varchar(60)
AS
INSERT INTO OperatorRole (
	OperatorRoleID, OperatorID, RoleID, Memo)
VALUES (
	@OperatorRoleID, @OperatorID, @RoleID, @Memo);
GO

CREATE PROCEDURE UpdateOperatorRole
	@OperatorRoleID varchar(10),
	@OperatorID varchar(10),
	@RoleID varchar(10),
	@Memo varchar(60)
AS
UPDATE OperatorRole SET
	OperatorID = @OperatorID,
	RoleID = @RoleID,
	Memo = @Memo
WHERE OperatorRoleID = @OperatorRoleID;
GO

CREATE PROCEDURE DeleteOperatorRole
	@OperatorRoleID varchar(20)
AS
DELETE FROM OperatorRole WHERE OperatorRoleID = @OperatorRoleID;
GO

-- OrderForm

CREATE PROCEDURE GetOrderFormByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM OrderForm WHERE ' + @Condition);
GO

CREATE PROCEDURE GetOrderFormByOrderFormID
	@OrderFormID nvarchar(20)
AS
SELECT * FROM OrderForm WHERE OrderFormID = @OrderFormID;
GO

CREATE PROCEDURE InsertOrderForm
	@OrderFormID nvarchar(20),
	@EBookingID nvarchar(10),
	@JobModeID nvarchar(10),
	@TransitTypeID nvarchar(10),
	@HousePayModeID nvarchar(10),
	@MasterPayModeID nvarchar(10),
	@CustomModeID nvarchar(10),
	@TruckModeID nvarchar(10),
	@TransitModeID nvarchar(10),
	@TransitItemID nvarchar(10),
	@JobBLTypeID nvarchar(10),
	@CustomerID nvarchar(10),
	@CustomerPIC nvarchar(30),
	@CustomerTEL nvarchar(30),
	@CustomerFAX nvarchar(30),
	@CustomerMobile nvarchar(30),
	@CustomerEmail nvarchar(30),
	@CustomerMsn nvarchar(30),
	@ShipperInfo nvarchar(512),
	@ConsigneeInfo nvarchar(512),
	@NotifyPartyInfo nvarchar(512),
	@ShippingMark nvarchar(1024),
	@ComDescribe nvarchar(512),
	@POL nvarchar(10),
	@POD nvarchar(10),
	@ContainerSizeID1 nvarchar(10),
	@ContainerNumber1 int,
	@ContainerSizeID2 nvarchar(10),
	@ContainerNumber2 int,
	@ContainerSzieID3 nvarchar(10),
	@ContainerNumber3 int,
	@ContainerVolume nvarchar(128),
	@Pieces int,
	@PackTypeID nvarchar(10),
	@GrossWeight decimal(18, 4),
	@Measurement decimal(18, 4),
	@CargoID nvarchar(10),
	@CargoPIC nvarchar(30),
	@CargoTEL nvarchar(30),
	@CargoFAX nvarchar(30),
	@CargoMobile nvarchar(30),
	@CargoEmail nvarchar(30),
	@CargoMsn nvarchar(30),
	@SO nvarchar(30),
	@ReferenceNo nvarchar(128),
	@GoodsName nvarchar(128),
	@ClosingDate datetime,
	@CarrierID nvarchar(10),
	@CarrierPIC nvarchar(30),
	@CarrierTEL nvarchar(30),
	@CarrierFAX nvarchar(30),
	@CarrierMobile nvarchar(30),
	@CarrierEmail nvarchar(30),
	@CarrierMsn nvarchar(30),
	@ClosingPlace nvarchar(128),
	@LdgPlace nvarchar(128),
	@ApplyAudit nvarchar(10),
	@AuditResultID nvarchar(10),
	@Principal nvarchar(10),
	@ETA datetime,
	@ETD datetime,
	@AuditID nvarchar(10),
	@AuditTime datetime,
	@BranchID nvarchar(10),
	@SalesID nvarchar(10),
	@CoSalesID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime datetime,
	@OrderFormStatusID nvarchar(10),
	@Memo nvarchar(128),
	@Memo1 nvarchar(512)
AS
INSERT INTO OrderForm (
	OrderFormID, EBookingID, JobModeID, TransitTypeID, HousePayModeID, MasterPayModeID,
	CustomModeID, TruckModeID, TransitModeID, TransitItemID, JobBLTypeID, CustomerID, CustomerPIC,
	CustomerTEL, CustomerFAX, CustomerMobile, CustomerEmail, CustomerMsn, ShipperInfo,
	ConsigneeInfo, NotifyPartyInfo, ShippingMark, ComDescribe, POL, POD, ContainerSizeID1,
	ContainerNumber1, ContainerSizeID2, ContainerNumber2, ContainerSzieID3, ContainerNumber3,
	ContainerVolume, Pieces, PackTypeID, GrossWeight, Measurement, CargoID, CargoPIC, CargoTEL,
	CargoFAX, CargoMobile, CargoEmail, CargoMsn, SO, ReferenceNo, GoodsName, ClosingDate, CarrierID,
	CarrierPIC, CarrierTEL, CarrierFAX, CarrierMobile, CarrierEmail, CarrierMsn, ClosingPlace,
	LdgPlace, ApplyAudit, AuditResultID, Principal, ETA, ETD, AuditID, AuditTime, BranchID, SalesID,
	CoSalesID, CreateID, CreateTime, OrderFormStatusID, Memo, Memo1)
VALUES (
	@OrderFormID, @EBookingID, @JobModeID, @TransitTypeID, @HousePayModeID, @MasterPayModeID,
	@CustomModeID, @TruckModeID, @TransitModeID, @TransitItemID, @JobBLTypeID, @CustomerID,
	@CustomerPIC, @CustomerTEL, @CustomerFAX, @CustomerMobile, @CustomerEmail, @CustomerMsn,
	@ShipperInfo, @ConsigneeInfo, @NotifyPartyInfo, @ShippingMark, @ComDescribe, @POL, @POD,
	@ContainerSizeID1, @ContainerNumber1, @ContainerSizeID2, @ContainerNumber2, @ContainerSzieID3,
	@ContainerNumber3, @ContainerVolume, @Pieces, @PackTypeID, @GrossWeight, @Measurement, @CargoID,
	@CargoPIC, @CargoTEL, @CargoFAX, @CargoMobile, @CargoEmail, @CargoMsn, @SO, @ReferenceNo,
	@GoodsName, @ClosingDate, @CarrierID, @CarrierPIC, @CarrierTEL, @CarrierFAX, @CarrierMobile,
	@CarrierEmail, @CarrierMsn, @ClosingPlace, @LdgPlace, @ApplyAudit, @AuditResultID, @Principal,
	@ETA, @ETD, @AuditID, @AuditTime, @BranchID, @SalesID, @CoSalesID, @CreateID, @CreateTime,
	@OrderFormStatusID, @Memo, @Memo1);
GO

CREATE PROCEDURE UpdateOrderForm
	@OrderFormID nvarchar(20),
	@EBookingID nvarchar(10),
	@JobModeID nvarchar(10),
	@TransitTypeID nvarchar(10),
	@HousePayModeID nvarchar(10),
	@MasterPayModeID nvarchar(10),
	@CustomModeID nvarchar(10),
	@TruckModeID nvarchar(10),
	@TransitModeID nvarchar(10),
	@TransitItemID nvarchar(10),
	@JobBLTypeID nvarchar(10),
	@CustomerID nvarchar(10),
	@CustomerPIC nvarchar(30),
	@CustomerTEL nvarchar(30),
	@CustomerFAX nvarchar(30),
	@CustomerMobile nvarchar(30),
	@CustomerEmail nvarchar(30),
	@CustomerMsn nvarchar(30),
	@ShipperInfo nvarchar(512),
	@ConsigneeInfo nvarchar(512),
	@NotifyPartyInfo nvarchar(512),
	@ShippingMark nvarchar(1024),
	@ComDescribe nvarchar(512),
	@POL nvarchar(10),
	@POD nvarchar(10),
	@ContainerSizeID1 nvarchar(10),
	@ContainerNumber1 int,
	@ContainerSizeID2 nvarchar(10),
	@ContainerNumber2 int,
	@ContainerSzieID3 nvarchar(10),
	@ContainerNumber3 int,
	@ContainerVolume nvarchar(128),
	@Pieces int,
	@PackTypeID nvarchar(10),
	@GrossWeight decimal(18, 4),
	@Measurement decimal(18, 4),
	@CargoID nvarchar(10),
	@CargoPIC nvarchar(30),
	@CargoTEL nvarchar(30),
	@CargoFAX nvarchar(30),
	@CargoMobile nvarchar(30),
	@CargoEmail nvarchar(30),
	@CargoMsn nvarchar(30),
	@SO nvarchar(30),
	@ReferenceNo nvarchar(128),
	@GoodsName nvarchar(128),
	@ClosingDate datetime,
	@CarrierID nvarchar(10),
	@CarrierPIC nvarchar(30),
	@CarrierTEL nvarchar(30),
	@CarrierFAX nvarchar(30),
	@CarrierMobile nvarchar(30),
	@CarrierEmail nvarchar(30),
	@CarrierMsn nvarchar(30),
	@ClosingPlace nvarchar(128),
	@LdgPlace nvarchar(128),
	@ApplyAudit nvarchar(10),
	@AuditResultID nvarchar(10),
	@Principal nvarchar(10),
	@ETA datetime,
	@ETD datetime,
	@AuditID nvarchar(10),
	@AuditTime datetime,
	@BranchID nvarchar(10),
	@SalesID nvarchar(10),
	@CoSalesID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime datetime,
	@OrderFormStatusID nvarchar(10),
	@Memo nvarchar(128),
	@Memo1 nvarchar(512)
AS
UPDATE OrderForm SET
	EBookingID = @EBookingID,
	JobModeID = @JobModeID,
	TransitTypeID = @TransitTypeID,
	HousePayModeID = @HousePayModeID,
	MasterPayModeID = @MasterPayModeID,
	CustomModeID = @CustomModeID,
	TruckModeID = @TruckModeID,
	TransitModeID = @TransitModeID,
	TransitItemID = @TransitItemID,
	JobBLTypeID = @JobBLTypeID,
	CustomerID = @CustomerID,
	CustomerPIC = @CustomerPIC,
	CustomerTEL = @CustomerTEL,
	CustomerFAX = @CustomerFAX,
	CustomerMobile = @CustomerMobile,
	CustomerEmail = @CustomerEmail,
	CustomerMsn = @CustomerMsn,
	ShipperInfo = @ShipperInfo,
	ConsigneeInfo = @ConsigneeInfo,
	NotifyPartyInfo = @NotifyPartyInfo,
	ShippingMark = @ShippingMark,
	ComDescribe = @ComDescribe,
	POL = @POL,
	POD = @POD,
	ContainerSizeID1 = @ContainerSizeID1,
	ContainerNumber1 = @ContainerNumber1,
	ContainerSizeID2 = @ContainerSizeID2,
	ContainerNumber2 = @ContainerNumber2,
	ContainerSzieID3 = @ContainerSzieID3,
	ContainerNumber3 = @ContainerNumber3,
	ContainerVolume = @ContainerVolume,
	Pieces = @Pieces,
	PackTypeID = @PackTypeID,
	GrossWeight = @GrossWeight,
	Measurement = @Measurement,
	CargoID = @CargoID,
	CargoPIC = @CargoPIC,
	CargoTEL = @CargoTEL,
	CargoFAX = @CargoFAX,
	CargoMobile = @CargoMobile,
	CargoEmail = @CargoEmail,
	CargoMsn = @CargoMsn,
	SO = @SO,
	ReferenceNo = @ReferenceNo,
	GoodsName = @GoodsName,
	ClosingDate = @ClosingDate,
	CarrierID = @CarrierID,
	CarrierPIC = @CarrierPIC,
	CarrierTEL = @CarrierTEL,
	CarrierFAX = @CarrierFAX,
	CarrierMobile = @CarrierMobile,
	CarrierEmail = @CarrierEmail,
	CarrierMsn = @CarrierMsn,
	ClosingPlace = @ClosingPlace,
	LdgPlace = @LdgPlace,
	ApplyAudit = @ApplyAudit,
	AuditResultID = @AuditResultID,
	Principal = @Principal,
	ETA = @ETA,
	ETD = @ETD,
	AuditID = @AuditID,
	AuditTime = @AuditTime,
	BranchID = @BranchID,
	SalesID = @SalesID,
	CoSalesID = @CoSalesID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	OrderFormStatusID = @OrderFormStatusID,
	Memo = @Memo,
	Memo1 = @Memo1
WHERE OrderFormID = @OrderFormID;
GO

CREATE PROCEDURE DeleteOrderForm
	@OrderFormID nvarchar(20)
AS
DELETE FROM OrderForm WHERE OrderFormID = @OrderFormID;
GO

-- OrderFormBalance

CREATE PROCEDURE GetOrderFormBalanceByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM OrderFormBalance WHERE ' + @Condition);
GO

CREATE PROCEDURE GetOrderFormBalanceByOrderFormBalanceID
	@OrderFormBalanceID nvarchar(20)
AS
SELECT * FROM OrderFormBalance WHERE OrderFormBalanceID = @OrderFormBalanceID;
GO

CREATE PROCEDURE InsertOrderFormBalance
	@OrderFormBalanceID nvarchar(10),
	@OrderFormID nvarchar(20),
	@Seq int,
	@BalanceDirectionID nvarchar(10),
	@CoagentID nvarchar(10),
	@FeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@UnitPrice decimal(18, 4),
	@UnitNumber decimal(18, 4),
	@AccountID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@TimeStamp timestamp,
	@BalanceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO OrderFormBalance (
	OrderFormBalanceID, OrderFormID, Seq, BalanceDirectionID, CoagentID, FeeTypeID, MoneyTypeID,
	Amount, UnitPrice, UnitNumber, AccountID, BranchID, CreateID, CreateTime, UpdateID, UpdateTime,
	BalanceStatusID, Memo)
VALUES (
	@OrderFormBalanceID, @OrderFormID, @Seq, @BalanceDirectionID, @CoagentID, @FeeTypeID,
	@MoneyTypeID, @Amount, @UnitPrice, @UnitNumber, @AccountID, @BranchID, @CreateID, @CreateTime,
	@UpdateID, @UpdateTime, @BalanceStatusID, @Memo);
GO

CREATE PROCEDURE UpdateOrderFormBalance
	@OrderFormBalanceID nvarchar(10),
	@OrderFormID nvarchar(20),
	@Seq int,
	@BalanceDirectionID nvarchar(10),
	@CoagentID nvarchar(10),
	@FeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@UnitPrice decimal(18, 4),
	@UnitNumber decimal(18, 4),
	@AccountID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@TimeStamp timestamp,
	@BalanceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE OrderFormBalance SET
	OrderFormID = @OrderFormID,
	Seq = @Seq,
	BalanceDirectionID = @BalanceDirectionID,
	CoagentID = @CoagentID,
	FeeTypeID = @FeeTypeID,
	MoneyTypeID = @MoneyTypeID,
	Amount = @Amount,
	UnitPrice = @UnitPrice,
	UnitNumber = @UnitNumber,
	AccountID = @AccountID,
	BranchID = @BranchID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	BalanceStatusID = @BalanceStatusID,
	Memo = @Memo
WHERE OrderFormBalanceID = @OrderFormBalanceID;
GO

CREATE PROCEDURE DeleteOrderFormBalance
	@OrderFormBalanceID nvarchar(20)
AS
DELETE FROM OrderFormBalance WHERE OrderFormBalanceID = @OrderFormBalanceID;
GO

-- OrderFormPickInfo

CREATE PROCEDURE GetOrderFormPickInfoByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM OrderFormPickInfo WHERE ' + @Condition);
GO

CREATE PROCEDURE GetOrderFormPickInfoByOrderFormPickInfoID
	@OrderFormPickInfoID nvarchar(20)
AS
SELECT * FROM OrderFormPickInfo WHERE OrderFormPickInfoID = @OrderFormPickInfoID;
GO

CREATE PROCEDURE InsertOrderFormPickInfo
	@OrderFormPickInfoID nvarchar(10),
	@OrderFormID nvarchar(20),
	@FactoryName nvarchar(128),
	@FactoryAddress nvarchar(128),
	@PickupDate smalldatetime,
	@PickupTime nvarchar(20),
	@FactoryContact nvarchar(30),
	@FactoryTel nvarchar(20),
	@FactoryFax nvarchar(20),
	@FactoryMobile nvarchar(20),
	@Memo nvarchar(60)
AS
INSERT INTO OrderFormPickInfo (
	OrderFormPickInfoID, OrderFormID, FactoryName, FactoryAddress, PickupDate, PickupTime,
	FactoryContact, FactoryTel, FactoryFax, FactoryMobile, Memo)
VALUES (
	@OrderFormPickInfoID, @OrderFormID, @FactoryName, @FactoryAddress, @PickupDate, @PickupTime,
	@FactoryContact, @FactoryTel, @FactoryFax, @FactoryMobile, @Memo);
GO

CREATE PROCEDURE UpdateOrderFormPickInfo
	@OrderFormPickInfoID nvarchar(10),
	@OrderFormID nvarchar(20),
	@FactoryName nvarchar(128),
	@FactoryAddress nvarchar(128),
	@PickupDate smalldatetime,
	@PickupTime nvarchar(20),
	@FactoryContact nvarchar(30),
	@FactoryTel nvarchar(20),
	@FactoryFax nvarchar(20),
	@FactoryMobile nvarchar(20),
	@Memo nvarchar(60)
AS
UPDATE OrderFormPickInfo SET
	OrderFormID = @OrderFormID,
	FactoryName = @FactoryName,
	FactoryAddress = @FactoryAddress,
	PickupDate = @PickupDate,
	PickupTime = @PickupTime,
	FactoryContact = @FactoryContact,
	FactoryTel = @FactoryTel,
	FactoryFax = @FactoryFax,
	FactoryMobile = @FactoryMobile,
	Memo = @Memo
WHERE OrderFormPickInfoID = @OrderFormPickInfoID;
GO

CREATE PROCEDURE DeleteOrderFormPickInfo
	@OrderFormPickInfoID nvarchar(20)
AS
DELETE FROM OrderFormPickInfo WHERE OrderFormPickInfoID = @OrderFormPickInfoID;
GO

-- Port

CREATE PROCEDURE GetPortByCondition
	@Condition nvarchar(256)
AS
EXEC('SELECT * FROM Port WHERE ' + @Condition);
GO

CREATE PROCEDURE GetPortByPortID
	@PortID nvarchar(20)
AS
SELECT * FROM Port WHERE PortID = @PortID;
GO

CREATE PROCEDURE InsertPort
	@PortID nvarchar(10),
	@CountryID nvarchar(10),
	@PortName nvarchar(128),
	@IsBase bit,
	@RegionID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO Port (
	PortID, CountryID, PortName, IsBase, RegionID, Memo)
VALUES (
	@PortID, @CountryID, @PortName, @IsBase, @RegionID, @Memo);
GO

CREATE PROCEDURE UpdatePort
	@PortID nvarchar(10),
	@CountryID nvarchar(10),
	@PortName nvarchar(128),
	@IsBase bit,
	@RegionID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE Port SET
	CountryID = @CountryID,
	PortName = @PortName,
	IsBase = @IsBase,
	RegionID = @RegionID,
	Memo = @Memo
WHERE PortID = @PortID;
GO

CREATE PROCEDURE DeletePort
	@PortID nvarchar(20)
AS
DELETE FROM Port WHERE PortID = @PortID;
GO

-- ReadFlag

CREATE PROCEDURE GetReadFlagByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM ReadFlag WHERE ' + @Condition);
GO

CREATE PROCEDURE GetReadFlagByReadFlagID
	@ReadFlagID nvarchar(20)
AS
SELECT * FROM ReadFlag WHERE ReadFlagID = @ReadFlagID;
GO

CREATE PROCEDURE InsertReadFlag
	@ReadFlagID nvarchar(10),
	@FormName nvarchar(60),
	@OperatorID nvarchar(10),
	@BillID nvarchar(20),
	@Memo nvarchar(60)
AS
INSERT INTO ReadFlag (
	ReadFlagID, FormName, OperatorID, BillID, Memo)
VALUES (
	@ReadFlagID, @FormName, @OperatorID, @BillID, @Memo);
GO

CREATE PROCEDURE UpdateReadFlag
	@ReadFlagID nvarchar(10),
	@FormName nvarchar(60),
	@OperatorID nvarchar(10),
	@BillID nvarchar(20),
	@Memo nvarchar(60)
AS
UPDATE ReadFlag SET
	FormName = @FormName,
	OperatorID = @OperatorID,
	BillID = @BillID,
	Memo = @Memo
WHERE ReadFlagID = @ReadFlagID;
GO

CREATE PROCEDURE DeleteReadFlag
	@ReadFlagID nvarchar(20)
AS
DELETE FROM ReadFlag WHERE ReadFlagID = @ReadFlagID;
GO

-- RemindItem

CREATE PROCEDURE GetRemindItemByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM RemindItem WHERE ' + @Condition);
GO

CREATE PROCEDURE GetRemindItemByRemindItemID
	@RemindItemID nvarchar(20)
AS
SELECT * FROM RemindItem WHERE RemindItemID = @RemindItemID;
GO

CREATE PROCEDURE InsertRemindItem
	@RemindItemID nvarchar(10),
	@OrderFormID nvarchar(20),
	@JobID nvarchar(20),
	@RemindItemTypeID nvarchar(10),
	@RemindItemValue nvarchar(60),
	@Memo nvarchar(128)
AS
INSERT INTO RemindItem (
	RemindItemID, OrderFormID, JobID, RemindItemTypeID, RemindItemValue, Memo)
VALUES (
	@RemindItemID, @OrderFormID, @JobID, @RemindItemTypeID, @RemindItemValue, @Memo);
GO

CREATE PROCEDURE UpdateRemindItem
	@RemindItemID nvarchar(10),
	@OrderFormID nvarchar(20),
	@JobID nvarchar(20),
	@RemindItemTypeID nvarchar(10),
	@RemindItemValue nvarchar(60),
	@Memo nvarchar(128)
AS
UPDATE RemindItem SET
	OrderFormID = @OrderFormID,
	JobID = @JobID,
	RemindItemTypeID = @RemindItemTypeID,
	RemindItemValue = @RemindItemValue,
	Memo = @Memo
WHERE RemindItemID = @RemindItemID;
GO

CREATE PROCEDURE DeleteRemindItem
	@RemindItemID nvarchar(20)
AS
DELETE FROM RemindItem WHERE RemindItemID = @RemindItemID;
GO

-- Role

CREATE PROCEDURE GetRoleByCondition
	@Condition nvarchar(256)
AS
EXEC('SELECT * FROM Role WHERE ' + @Condition);
GO

CREATE PROCEDURE GetRoleByRoleID
	@RoleID nvarchar(20)
AS
SELECT * FROM Role WHERE RoleID = @RoleID;
GO

CREATE PROCEDURE InsertRole
	@RoleID nvarchar(10),
	@RoleNameCN nvarchar(60),
	@RoleNameEN nvarchar(60),
	@RoleNameBIG nvarchar(60),
	@RoleDesc nvarchar(128),
	@Memo nvarchar(128)
AS
INSERT INTO Role (
	RoleID, RoleNameCN, RoleNameEN, RoleNameBIG, RoleDesc, Memo)
VALUES (
	@RoleID, @RoleNameCN, @RoleNameEN, @RoleNameBIG, @RoleDesc, @Memo);
GO

CREATE PROCEDURE UpdateRole
	@RoleID nvarchar(10),
	@RoleNameCN nvarchar(60),
	@RoleNameEN nvarchar(60),
	@RoleNameBIG nvarchar(60),
	@RoleDesc nvarchar(128),
	@Memo nvarchar(128)
AS
UPDATE Role SET
	RoleNameCN = @RoleNameCN,
	RoleNameEN = @RoleNameEN,
	RoleNameBIG = @RoleNameBIG,
	RoleDesc = @RoleDesc,
	Memo = @Memo
WHERE RoleID = @RoleID;
GO

CREATE PROCEDURE DeleteRole
	@RoleID nvarchar(20)
AS
DELETE FROM Role WHERE RoleID = @RoleID;
GO

-- RoleDef

CREATE PROCEDURE GetRoleDefByCondition
	@Condition nvarchar(256)
AS
EXEC('SELECT * FROM RoleDef WHERE ' + @Condition);
GO

CREATE PROCEDURE GetRoleDefByRoleDefID
	@RoleDefID nvarchar(20)
AS
SELECT * FROM RoleDef WHERE RoleDefID = @RoleDefID;
GO

CREATE PROCEDURE InsertRoleDef
	@RoleDefID nvarchar(10),
	@RoleID nvarchar(10),
	@SecuObjID nvarchar(10),
	@Memo nvarchar(60)
AS
INSERT INTO RoleDef (
	RoleDefID, RoleID, SecuObjID, Memo)
VALUES (
	@RoleDefID, @RoleID, @SecuObjID, @Memo);
GO

CREATE PROCEDURE UpdateRoleDef
	@RoleDefID nvarchar(10),
	@RoleID nvarchar(10),
	@SecuObjID nvarchar(10),
	@Memo nvarchar(60)
AS
UPDATE RoleDef SET
	RoleID = @RoleID,
	SecuObjID = @SecuObjID,
	Memo = @Memo
WHERE RoleDefID = @RoleDefID;
GO

CREATE PROCEDURE DeleteRoleDef
	@RoleDefID nvarchar(20)
AS
DELETE FROM RoleDef WHERE RoleDefID = @RoleDefID;
GO

-- SAddOnFee

CREATE PROCEDURE GetSAddOnFeeByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SAddOnFee WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSAddOnFeeBySAddOnFeeID
	@SAddOnFeeID nvarchar(20)
AS
SELECT * FROM SAddOnFee WHERE SAddOnFeeID = @SAddOnFeeID;
GO

CREATE PROCEDURE InsertSAddOnFee
	@SAddOnFeeID nvarchar(10),
	@PortID nvarchar(10),
	@LineID nvarchar(10),
	@ContainerSizeID nvarchar(10),
	@FeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@AddOnFee decimal(18, 4),
	@Memo nvarchar(128)
AS
INSERT INTO SAddOnFee (
	SAddOnFeeID, PortID, LineID, ContainerSizeID, FeeTypeID, MoneyTypeID, AddOnFee, Memo)
VALUES (
	@SAddOnFeeID, @PortID, @LineID, @ContainerSizeID, @FeeTypeID, @MoneyTypeID, @AddOnFee, @Memo);
GO

CREATE PROCEDURE UpdateSAddOnFee
	@SAddOnFeeID nvarchar(10),
	@PortID nvarchar(10),
	@LineID nvarchar(10),
	@ContainerSizeID nvarchar(10),
	@FeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@AddOnFee decimal(18, 4),
	@Memo nvarchar(128)
AS
UPDATE SAddOnFee SET
	PortID = @PortID,
	LineID = @LineID,
	ContainerSizeID = @ContainerSizeID,
	FeeTypeID = @FeeTypeID,
	MoneyTypeID = @MoneyTypeID,
	AddOnFee = @AddOnFee,
	Memo = @Memo
WHERE SAddOnFeeID = @SAddOnFeeID;
GO

CREATE PROCEDURE DeleteSAddOnFee
	@SAddOnFeeID nvarchar(20)
AS
DELETE FROM SAddOnFee WHERE SAddOnFeeID = @SAddOnFeeID;
GO

-- SClue

CREATE PROCEDURE GetSClueByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SClue WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSClueBySClueID
	@SClueID nvarchar(20)
AS
SELECT * FROM SClue WHERE SClueID = @SClueID;
GO

CREATE PROCEDURE InsertSClue
	@SClueID nvarchar(10),
	@SResouceID nvarchar(10),
	@CustomerName nvarchar(128),
	@SAreaID nvarchar(10),
	@CluePrincipal nvarchar(30),
	@CustomerTel nvarchar(30),
	@CustomerFax nvarchar(30),
	@CustomerWebSite nvarchar(30),
	@CustomerDesc nvarchar(512),
	@GoodsDesc nvarchar(128),
	@CarrierDesc nvarchar(128),
	@RegionDesc nvarchar(128),
	@PODDesc nvarchar(128),
	@POLDesc nvarchar(128),
	@TransitItemDesc nvarchar(128),
	@OtherDesc nvarchar(128),
	@SaleID nvarchar(10),
	@IsPublic bit,
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@SClueStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO SClue (
	SClueID, SResouceID, CustomerName, SAreaID, CluePrincipal, CustomerTel, CustomerFax,
	CustomerWebSite, CustomerDesc, GoodsDesc, CarrierDesc, RegionDesc, PODDesc, POLDesc,
	TransitItemDesc, OtherDesc, SaleID, IsPublic, BranchID, CreateID, CreateTime, SClueStatusID,
	Memo)
VALUES (
	@SClueID, @SResouceID, @CustomerName, @SAreaID, @CluePrincipal, @CustomerTel, @CustomerFax,
	@CustomerWebSite, @CustomerDesc, @GoodsDesc, @CarrierDesc, @RegionDesc, @PODDesc, @POLDesc,
	@TransitItemDesc, @OtherDesc, @SaleID, @IsPublic, @BranchID, @CreateID, @CreateTime,
	@SClueStatusID, @Memo);
GO

CREATE PROCEDURE UpdateSClue
	@SClueID nvarchar(10),
	@SResouceID nvarchar(10),
	@CustomerName nvarchar(128),
	@SAreaID nvarchar(10),
	@CluePrincipal nvarchar(30),
	@CustomerTel nvarchar(30),
	@CustomerFax nvarchar(30),
	@CustomerWebSite nvarchar(30),
	@CustomerDesc nvarchar(512),
	@GoodsDesc nvarchar(128),
	@CarrierDesc nvarchar(128),
	@RegionDesc nvarchar(128),
	@PODDesc nvarchar(128),
	@POLDesc nvarchar(128),
	@TransitItemDesc nvarchar(128),
	@OtherDesc nvarchar(128),
	@SaleID nvarchar(10),
	@IsPublic bit,
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@SClueStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE SClue SET
	SResouceID = @SResouceID,
	CustomerName = @CustomerName,
	SAreaID = @SAreaID,
	CluePrincipal = @CluePrincipal,
	CustomerTel = @CustomerTel,
	CustomerFax = @CustomerFax,
	CustomerWebSite = @CustomerWebSite,
	CustomerDesc = @CustomerDesc,
	GoodsDesc = @GoodsDesc,
	CarrierDesc = @CarrierDesc,
	RegionDesc = @RegionDesc,
	PODDesc = @PODDesc,
	POLDesc = @POLDesc,
	TransitItemDesc = @TransitItemDesc,
	OtherDesc = @OtherDesc,
	SaleID = @SaleID,
	IsPublic = @IsPublic,
	BranchID = @BranchID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	SClueStatusID = @SClueStatusID,
	Memo = @Memo
WHERE SClueID = @SClueID;
GO

CREATE PROCEDURE DeleteSClue
	@SClueID nvarchar(20)
AS
DELETE FROM SClue WHERE SClueID = @SClueID;
GO

-- SCustomer

CREATE PROCEDURE GetSCustomerByCondition
	@Condition nchar(2048)
AS
EXEC('SELECT * FROM SCustomer WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSCustomerBySCustomerID
	@SCustomerID nchar(20)
AS
SELECT * FROM SCustomer WHERE SCustomerID = @SCustomerID;
GO

CREATE PROCEDURE InsertSCustomer
	@SCustomerID nchar(10),
	@SAreaID nchar(10),
	@SCustomerTypeID nchar(10),
	@SCustomerStageID nchar(10),
	@SLevelTypeID nchar(10),
	@SCustomerShort nchar(60),
	@SCustomerName nchar(128),
	@SCustomerNameEN nvarchar(50),
	@SCustomerPrincipal nchar(30),
	@PrincipalJob nchar(30),
	@PrincipalDesc nchar(128),
	@SCustomerWebSite nchar(30),
	@SCustomerAddress nchar(30),
	@SCustomerPost nchar(30),
	@SCustomerDesc nchar(256),
	@SCustomerContact nchar(30),
	@SCustomerTel nchar(30),
	@SCustomerFax nchar(30),
	@SCustomerEmail nchar(30),
	@GoodsDesc nchar(128),
	@POLDesc nchar(128),
	@PODDesc nchar(128),
	@RegionDesc nchar(128),
	@CarrierDesc nchar(128),
	@TransitItemDesc nchar(128),
	@OtherDesc nchar(128),
	@CoagentID nchar(10),
	@AgentID nchar(10),
	@SaleID nchar(10),
	@SNextCallTime datetime,
	@SLastCallTime datetime,
	@BranchID nchar(10),
	@CreateID nchar(10),
	@CreateTime datetime,
	@SCustomerStatusID nchar(10),
	@Memo nchar(128)
AS
INSERT INTO SCustomer (
	SCustomerID, SAreaID, SCustomerTypeID, SCustomerStageID, SLevelTypeID, SCustomerShort,
	SCustomerName, SCustomerNameEN, SCustomerPrincipal, PrincipalJob, PrincipalDesc,
	SCustomerWebSite, SCustomerAddress, SCustomerPost, SCustomerDesc, SCustomerContact,
	SCustomerTel, SCustomerFax, SCustomerEmail, GoodsDesc, POLDesc, PODDesc, RegionDesc,
	CarrierDesc, TransitItemDesc, OtherDesc, CoagentID, AgentID, SaleID, SNextCallTime,
	SLastCallTime, BranchID, CreateID, CreateTime, SCustomerStatusID, Memo)
VALUES (
	@SCustomerID, @SAreaID, @SCustomerTypeID, @SCustomerStageID, @SLevelTypeID, @SCustomerShort,
	@SCustomerName, @SCustomerNameEN, @SCustomerPrincipal, @PrincipalJob, @PrincipalDesc,
	@SCustomerWebSite, @SCustomerAddress, @SCustomerPost, @SCustomerDesc, @SCustomerContact,
	@SCustomerTel, @SCustomerFax, @SCustomerEmail, @GoodsDesc, @POLDesc, @PODDesc, @RegionDesc,
	@CarrierDesc, @TransitItemDesc, @OtherDesc, @CoagentID, @AgentID, @SaleID, @SNextCallTime,
	@SLastCallTime, @BranchID, @CreateID, @CreateTime, @SCustomerStatusID, @Memo);
GO

CREATE PROCEDURE UpdateSCustomer
	@SCustomerID nchar(10),
	@SAreaID nchar(10),
	@SCustomerTypeID nchar(10),
	@SCustomerStageID nchar(10),
	@SLevelTypeID nchar(10),
	@SCustomerShort nchar(60),
	@SCustomerName nchar(128),
	@SCustomerNameEN nvarchar(50),
	@SCustomerPrincipal nchar(30),
	@PrincipalJob nchar(30),
	@PrincipalDesc nchar(128),
	@SCustomerWebSite nchar(30),
	@SCustomerAddress nchar(30),
	@SCustomerPost nchar(30),
	@SCustomerDesc nchar(256),
	@SCustomerContact nchar(30),
	@SCustomerTel nchar(30),
	@SCustomerFax nchar(30),
	@SCustomerEmail nchar(30),
	@GoodsDesc nchar(128),
	@POLDesc nchar(128),
	@PODDesc nchar(128),
	@RegionDesc nchar(128),
	@CarrierDesc nchar(128),
	@TransitItemDesc nchar(128),
	@OtherDesc nchar(128),
	@CoagentID nchar(10),
	@AgentID nchar(10),
	@SaleID nchar(10),
	@SNextCallTime datetime,
	@SLastCallTime datetime,
	@BranchID nchar(10),
	@CreateID nchar(10),
	@CreateTime datetime,
	@SCustomerStatusID nchar(10),
	@Memo nchar(128)
AS
UPDATE SCustomer SET
	SAreaID = @SAreaID,
	SCustomerTypeID = @SCustomerTypeID,
	SCustomerStageID = @SCustomerStageID,
	SLevelTypeID = @SLevelTypeID,
	SCustomerShort = @SCustomerShort,
	SCustomerName = @SCustomerName,
	SCustomerNameEN = @SCustomerNameEN,
	SCustomerPrincipal = @SCustomerPrincipal,
	PrincipalJob = @PrincipalJob,
	PrincipalDesc = @PrincipalDesc,
	SCustomerWebSite = @SCustomerWebSite,
	SCustomerAddress = @SCustomerAddress,
	SCustomerPost = @SCustomerPost,
	SCustomerDesc = @SCustomerDesc,
	SCustomerContact = @SCustomerContact,
	SCustomerTel = @SCustomerTel,
	SCustomerFax = @SCustomerFax,
	SCustomerEmail = @SCustomerEmail,
	GoodsDesc = @GoodsDesc,
	POLDesc = @POLDesc,
	PODDesc = @PODDesc,
	RegionDesc = @RegionDesc,
	CarrierDesc = @CarrierDesc,
	TransitItemDesc = @TransitItemDesc,
	OtherDesc = @OtherDesc,
	CoagentID = @CoagentID,
	AgentID = @AgentID,
	SaleID = @SaleID,
	SNextCallTime = @SNextCallTime,
	SLastCallTime = @SLastCallTime,
	BranchID = @BranchID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	SCustomerStatusID = @SCustomerStatusID,
	Memo = @Memo
WHERE SCustomerID = @SCustomerID;
GO

CREATE PROCEDURE DeleteSCustomer
	@SCustomerID nchar(20)
AS
DELETE FROM SCustomer WHERE SCustomerID = @SCustomerID;
GO

-- SCustomerContact

CREATE PROCEDURE GetSCustomerContactByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SCustomerContact WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSCustomerContactBySCustomerContactID
	@SCustomerContactID nvarchar(20)
AS
SELECT * FROM SCustomerContact WHERE SCustomerContactID = @SCustomerContactID;
GO

CREATE PROCEDURE InsertSCustomerContact
	@SCustomerContactID nvarchar(10),
	@SCustomerID nvarchar(10),
	@IsDefault bit,
	@FuncDesc nvarchar(20),
	@ContactName nvarchar(20),
	@ContactPhone nvarchar(30),
	@ContactMobile nvarchar(30),
	@ContactFax nvarchar(30),
	@ContactEmail nvarchar(30),
	@ContactMSN nvarchar(30),
	@Memo nvarchar(128)
AS
INSERT INTO SCustomerContact (
	SCustomerContactID, SCustomerID, IsDefault, FuncDesc, ContactName, ContactPhone, ContactMobile,
	ContactFax, ContactEmail, ContactMSN, Memo)
VALUES (
	@SCustomerContactID, @SCustomerID, @IsDefault, @FuncDesc, @ContactName, @ContactPhone,
	@ContactMobile, @ContactFax, @ContactEmail, @ContactMSN, @Memo);
GO

CREATE PROCEDURE UpdateSCustomerContact
	@SCustomerContactID nvarchar(10),
	@SCustomerID nvarchar(10),
	@IsDefault bit,
	@FuncDesc nvarchar(20),
	@ContactName nvarchar(20),
	@ContactPhone nvarchar(30),
	@ContactMobile nvarchar(30),
	@ContactFax nvarchar(30),
	@ContactEmail nvarchar(30),
	@ContactMSN nvarchar(30),
	@Memo nvarchar(128)
AS
UPDATE SCustomerContact SET
	SCustomerID = @SCustomerID,
	IsDefault = @IsDefault,
	FuncDesc = @FuncDesc,
	ContactName = @ContactName,
	ContactPhone = @ContactPhone,
	ContactMobile = @ContactMobile,
	ContactFax = @ContactFax,
	ContactEmail = @ContactEmail,
	ContactMSN = @ContactMSN,
	Memo = @Memo
WHERE SCustomerContactID = @SCustomerContactID;
GO

CREATE PROCEDURE DeleteSCustomerContact
	@SCustomerContactID nvarchar(20)
AS
DELETE FROM SCustomerContact WHERE SCustomerContactID = @SCustomerContactID;
GO

-- SecuObj

CREATE PROCEDURE GetSecuObjByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SecuObj WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSecuObjBySecuObjID
	@SecuObjID nvarchar(20)
AS
SELECT * FROM SecuObj WHERE SecuObjID = @SecuObjID;
GO

CREATE PROCEDURE InsertSecuObj
	@SecuObjID nvarchar(10),
	@BusiTypeID nvarchar(10),
	@SecuObjCatalogID nvarchar(20),
	@SecuObjType nvarchar(20),
	@ParentID nvarchar(20),
	@SecuObjKey nvarchar(30),
	@SecuObjNameCN nvarchar(60),
	@IsUsed bit,
	@SecuObjNameEN nvarchar(60),
	@SecuObjNameBIG nvarchar(60),
	@SecuObjDesc nvarchar(60),
	@Attribute1 nvarchar(512),
	@Attribute2 nvarchar(512),
	@Attribute3 nvarchar(512),
	@Attribute4 nvarchar(512),
	@Attribute5 nvarchar(512),
	@IsFirstInGroupOfToolBar bit,
	@IsFirstInGroup bit,
	@IsInToolBar bit,
	@ShortCut nvarchar(20),
	@DllName nvarchar(128),
	@ModuleName nvarchar(128),
	@SN int,
	@Memo nvarchar(128)
AS
INSERT INTO SecuObj (
	SecuObjID, BusiTypeID, SecuObjCatalogID, SecuObjType, ParentID, SecuObjKey, SecuObjNameCN,
	IsUsed, SecuObjNameEN, SecuObjNameBIG, SecuObjDesc, Attribute1, Attribute2, Attribute3,
	Attribute4, Attribute5, IsFirstInGroupOfToolBar, IsFirstInGroup, IsInToolBar, ShortCut, DllName,
	ModuleName, SN, Memo)
VALUES (
	@SecuObjID, @BusiTypeID, @SecuObjCatalogID, @SecuObjType, @ParentID, @SecuObjKey,
	@SecuObjNameCN, @IsUsed, @SecuObjNameEN, @SecuObjNameBIG, @SecuObjDesc, @Attribute1,
	@Attribute2, @Attribute3, @Attribute4, @Attribute5, @IsFirstInGroupOfToolBar, @IsFirstInGroup,
	@IsInToolBar, @ShortCut, @DllName, @ModuleName, @SN, @Memo);
GO

CREATE PROCEDURE UpdateSecuObj
	@SecuObjID nvarchar(10),
	@BusiTypeID nvarchar(10),
	@SecuObjCatalogID nvarchar(20),
	@SecuObjType nvarchar(20),
	@ParentID nvarchar(20),
	@SecuObjKey nvarchar(30),
	@SecuObjNameCN nvarchar(60),
	@IsUsed bit,
	@SecuObjNameEN nvarchar(60),
	@SecuObjNameBIG nvarchar(60),
	@SecuObjDesc nvarchar(60),
	@Attribute1 nvarchar(512),
	@Attribute2 nvarchar(512),
	@Attribute3 nvarchar(512),
	@Attribute4 nvarchar(512),
	@Attribute5 nvarchar(512),
	@IsFirstInGroupOfToolBar bit,
	@IsFirstInGroup bit,
	@IsInToolBar bit,
	@ShortCut nvarchar(20),
	@DllName nvarchar(128),
	@ModuleName nvarchar(128),
	@SN int,
	@Memo nvarchar(128)
AS
UPDATE SecuObj SET
	BusiTypeID = @BusiTypeID,
	SecuObjCatalogID = @SecuObjCatalogID,
	SecuObjType = @SecuObjType,
	ParentID = @ParentID,
	SecuObjKey = @SecuObjKey,
	SecuObjNameCN = @SecuObjNameCN,
	IsUsed = @IsUsed,
	SecuObjNameEN = @SecuObjNameEN,
	SecuObjNameBIG = @SecuObjNameBIG,
	SecuObjDesc = @SecuObjDesc,
	Attribute1 = @Attribute1,
	Attribute2 = @Attribute2,
	Attribute3 = @Attribute3,
	Attribute4 = @Attribute4,
	Attribute5 = @Attribute5,
	IsFirstInGroupOfToolBar = @IsFirstInGroupOfToolBar,
	IsFirstInGroup = @IsFirstInGroup,
	IsInToolBar = @IsInToolBar,
	ShortCut = @ShortCut,
	DllName = @DllName,
	ModuleName = @ModuleName,
	SN = @SN,
	Memo = @Memo
WHERE SecuObjID = @SecuObjID;
GO

CREATE PROCEDURE DeleteSecuObj
	@SecuObjID nvarchar(20)
AS
DELETE FROM SecuObj WHERE SecuObjID = @SecuObjID;
GO

-- Seq

CREATE PROCEDURE GetSeqByCondition
	@Condition nvarchar(256)
AS
EXEC('SELECT * FROM Seq WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSeqByObjectID
	@ObjectID nvarchar(20)
AS
SELECT * FROM Seq WHERE ObjectID = @ObjectID;
GO

CREATE PROCEDURE InsertSeq
	@SeqNr int OUTPUT,
	@ObjectID nvarchar(20),
	@ObjectParm1 nvarchar(20),
	@ObjectParm2 nvarchar(20),
	@ObjectParm3 nvarchar(20),
	@CurrentValue bigint,
	@Memo nvarchar(128)
AS
SET @SeqNr = (SELECT ISNULL(MAX(SeqNr), 0) + 1 FROM Seq);
INSERT INTO Seq (
	SeqNr, ObjectID, ObjectParm1, ObjectParm2, ObjectParm3, CurrentValue, Memo)
VALUES (
	@SeqNr, @ObjectID, @ObjectParm1, @ObjectParm2, @ObjectParm3, @CurrentValue, @Memo);
GO

CREATE PROCEDURE UpdateSeq
	@SeqNr int,
	@ObjectID nvarchar(20),
	@ObjectParm1 nvarchar(20),
	@ObjectParm2 nvarchar(20),
	@ObjectParm3 nvarchar(20),
	@CurrentValue bigint,
	@Memo nvarchar(128)
AS
UPDATE Seq SET
	ObjectID = @ObjectID,
	ObjectParm1 = @ObjectParm1,
	ObjectParm2 = @ObjectParm2,
	ObjectParm3 = @ObjectParm3,
	CurrentValue = @CurrentValue,
	Memo = @Memo
WHERE SeqNr = @SeqNr;
GO

-- SeqNext

CREATE PROCEDURE GetSeqNext
	@ObjectID nvarchar(20),
	@ObjectParm1 nvarchar(20) = NULL,
	@ObjectParm2 nvarchar(20) = NULL,
	@ObjectParm3 nvarchar(20) = NULL
AS
INSERT INTO Seq (SeqNr, ObjectID, ObjectParm1, ObjectParm2, ObjectParm3, CurrentValue)
	SELECT (SELECT ISNULL(MAX(SeqNr), 0) + 1 FROM Seq), @ObjectID, @ObjectParm1, @ObjectParm2, @ObjectParm3, 0
	WHERE NOT EXISTS (SELECT * FROM Seq WHERE ObjectID = @ObjectID AND ISNULL(ObjectParm1, '') = ISNULL(@ObjectParm1, '')
		AND ISNULL(ObjectParm2, '') = ISNULL(@ObjectParm2, '') AND ISNULL(ObjectParm3, '') = ISNULL(@ObjectParm3, ''));
UPDATE Seq SET CurrentValue = CurrentValue + 1
WHERE ObjectID = @ObjectID AND ISNULL(ObjectParm1, '') = ISNULL(@ObjectParm1, '')
	AND ISNULL(ObjectParm2, '') = ISNULL(@ObjectParm2, '') AND ISNULL(ObjectParm3, '') = ISNULL(@ObjectParm3, '');
RETURN (SELECT CurrentValue FROM Seq WHERE ObjectID = @ObjectID AND ISNULL(ObjectParm1, '') = ISNULL(@ObjectParm1, '')
	AND ISNULL(ObjectParm2, '') = ISNULL(@ObjectParm2, '') AND ISNULL(ObjectParm3, '') = ISNULL(@ObjectParm3, ''));
GO

-- Session

CREATE PROCEDURE GetSessionByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM Session WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSessionBySessionID
	@SessionID nvarchar(20)
AS
SELECT * FROM Session WHERE SessionID = @SessionID;
GO

CREATE PROCEDURE InsertSession
	@SessionID nvarchar(20),
	@OperatorID nvarchar(10),
	@SessionGuid nvarchar(128),
	@CPUProcessorId nvarchar(60),
	@HostName nvarchar(30),
	@ClientIP nvarchar(40),
	@ClientVersion nvarchar(20),
	@LoginTime smalldatetime,
	@logoutTime smalldatetime,
	@LastAccessTime smalldatetime,
	@Memo nvarchar(128)
AS
INSERT INTO Session (
	SessionID, OperatorID, SessionGuid, CPUProcessorId, HostName, ClientIP, ClientVersion,
	LoginTime, logoutTime, LastAccessTime, Memo)
VALUES (
	@SessionID, @OperatorID, @SessionGuid, @CPUProcessorId, @HostName, @ClientIP, @ClientVersion,
	@LoginTime, @logoutTime, @LastAccessTime, @Memo);
GO

CREATE PROCEDURE UpdateSession
	@SessionID nvarchar(20),
	@OperatorID nvarchar(10),
	@SessionGuid nvarchar(128),
	@CPUProcessorId nvarchar(60),
	@HostName nvarchar(30),
	@ClientIP nvarchar(40),
	@ClientVersion nvarchar(20),
	@LoginTime smalldatetime,
	@logoutTime smalldatetime,
	@LastAccessTime smalldatetime,
	@Memo nvarchar(128)
AS
UPDATE Session SET
	OperatorID = @OperatorID,
	SessionGuid = @SessionGuid,
	CPUProcessorId = @CPUProcessorId,
	HostName = @HostName,
	ClientIP = @ClientIP,
	ClientVersion = @ClientVersion,
	LoginTime = @LoginTime,
	logoutTime = @logoutTime,
	LastAccessTime = @LastAccessTime,
	Memo = @Memo
WHERE SessionID = @SessionID;
GO

CREATE PROCEDURE DeleteSession
	@SessionID nvarchar(20)
AS
DELETE FROM Session WHERE SessionID = @SessionID;
GO

-- SFreightApply

CREATE PROCEDURE GetSFreightApplyByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SFreightApply WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSFreightApplyBySFreightApplyID
	@SFreightApplyID nvarchar(20)
AS
SELECT * FROM SFreightApply WHERE SFreightApplyID = @SFreightApplyID;
GO

CREATE PROCEDURE InsertSFreightApply
	@SFreightApplyID nvarchar(10),
	@SFreightIssueID nvarchar(10),
	@SCustomerID nvarchar(10),
	@GoodsName nvarchar(60),
	@ReadyDate nvarchar(60),
	@RegionID nvarchar(10),
	@ApplyContent nvarchar(1024),
	@MarketingID nvarchar(10),
	@SalesID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@IsReplyed bit,
	@IsClosed bit,
	@SFreightApplyStatusID nvarchar(10),
	@SFreightApplyStatusDate smalldatetime,
	@SFreightApplyStatusDesc nvarchar(60),
	@SFreightApplySatisfactionLevelID nvarchar(10),
	@SatisfactionLevelDesc nvarchar(30),
	@Memo nvarchar(128)
AS
INSERT INTO SFreightApply (
	SFreightApplyID, SFreightIssueID, SCustomerID, GoodsName, ReadyDate, RegionID, ApplyContent,
	MarketingID, SalesID, Creator, CreateTime, UpdateID, UpdateTime, IsReplyed, IsClosed,
	SFreightApplyStatusID, SFreightApplyStatusDate, SFreightApplyStatusDesc,
	SFreightApplySatisfactionLevelID, SatisfactionLevelDesc, Memo)
VALUES (
	@SFreightApplyID, @SFreightIssueID, @SCustomerID, @GoodsName, @ReadyDate, @RegionID,
	@ApplyContent, @MarketingID, @SalesID, @Creator, @CreateTime, @UpdateID, @UpdateTime,
	@IsReplyed, @IsClosed, @SFreightApplyStatusID, @SFreightApplyStatusDate,
	@SFreightApplyStatusDesc, @SFreightApplySatisfactionLevelID, @SatisfactionLevelDesc, @Memo);
GO

CREATE PROCEDURE UpdateSFreightApply
	@SFreightApplyID nvarchar(10),
	@SFreightIssueID nvarchar(10),
	@SCustomerID nvarchar(10),
	@GoodsName nvarchar(60),
	@ReadyDate nvarchar(60),
	@RegionID nvarchar(10),
	@ApplyContent nvarchar(1024),
	@MarketingID nvarchar(10),
	@SalesID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@IsReplyed bit,
	@IsClosed bit,
	@SFreightApplyStatusID nvarchar(10),
	@SFreightApplyStatusDate smalldatetime,
	@SFreightApplyStatusDesc nvarchar(60),
	@SFreightApplySatisfactionLevelID nvarchar(10),
	@SatisfactionLevelDesc nvarchar(30),
	@Memo nvarchar(128)
AS
UPDATE SFreightApply SET
	SFreightIssueID = @SFreightIssueID,
	SCustomerID = @SCustomerID,
	GoodsName = @GoodsName,
	ReadyDate = @ReadyDate,
	RegionID = @RegionID,
	ApplyContent = @ApplyContent,
	MarketingID = @MarketingID,
	SalesID = @SalesID,
	Creator = @Creator,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	IsReplyed = @IsReplyed,
	IsClosed = @IsClosed,
	SFreightApplyStatusID = @SFreightApplyStatusID,
	SFreightApplyStatusDate = @SFreightApplyStatusDate,
	SFreightApplyStatusDesc = @SFreightApplyStatusDesc,
	SFreightApplySatisfactionLevelID = @SFreightApplySatisfactionLevelID,
	SatisfactionLevelDesc = @SatisfactionLevelDesc,
	Memo = @Memo
WHERE SFreightApplyID = @SFreightApplyID;
GO

CREATE PROCEDURE DeleteSFreightApply
	@SFreightApplyID nvarchar(20)
AS
DELETE FROM SFreightApply WHERE SFreightApplyID = @SFreightApplyID;
GO

-- SFreightApplyContent

CREATE PROCEDURE GetSFreightApplyContentByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SFreightApplyContent WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSFreightApplyContentBySFreightApplyContentID
	@SFreightApplyContentID nvarchar(20)
AS
SELECT * FROM SFreightApplyContent WHERE SFreightApplyContentID = @SFreightApplyContentID;
GO

CREATE PROCEDURE InsertSFreightApplyContent
	@SFreightApplyContentID nvarchar(10),
	@SFreightApplyID nvarchar(10),
	@SFreightApplyContent nvarchar(1024),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
INSERT INTO SFreightApplyContent (
	SFreightApplyContentID, SFreightApplyID, SFreightApplyContent, Creator, CreateTime, Memo)
VALUES (
	@SFreightApplyContentID, @SFreightApplyID, @SFreightApplyContent, @Creator, @CreateTime, @Memo);
GO

CREATE PROCEDURE UpdateSFreightApplyContent
	@SFreightApplyContentID nvarchar(10),
	@SFreightApplyID nvarchar(10),
	@SFreightApplyContent nvarchar(1024),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
UPDATE SFreightApplyContent SET
	SFreightApplyID = @SFreightApplyID,
	SFreightApplyContent = @SFreightApplyContent,
	Creator = @Creator,
	CreateTime = @CreateTime,
	Memo = @Memo
WHERE SFreightApplyContentID = @SFreightApplyContentID;
GO

CREATE PROCEDURE DeleteSFreightApplyContent
	@SFreightApplyContentID nvarchar(20)
AS
DELETE FROM SFreightApplyContent WHERE SFreightApplyContentID = @SFreightApplyContentID;
GO

-- SFreightApplyDetail

CREATE PROCEDURE GetSFreightApplyDetailByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SFreightApplyDetail WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSFreightApplyDetailBySFreightApplyDetailID
	@SFreightApplyDetailID nvarchar(20)
AS
SELECT * FROM SFreightApplyDetail WHERE SFreightApplyDetailID = @SFreightApplyDetailID;
GO

CREATE PROCEDURE InsertSFreightApplyDetail
	@SFreightApplyDetailID nvarchar(10),
	@SFreightApplyID nvarchar(10),
	@POL nvarchar(10),
	@POD nvarchar(10),
	@ContainerVolume nvarchar(60),
	@ExpectedCarrierID nvarchar(10),
	@ExpectedPrice nvarchar(30),
	@CarrierID nvarchar(10),
	@Freight20 nvarchar(30),
	@Freight40 nvarchar(30),
	@Freight40HQ nvarchar(30),
	@FreightOther nvarchar(30),
	@AddonFee nvarchar(60),
	@ClosingDate nvarchar(60),
	@DeliveryDate nvarchar(60),
	@TransitTime nvarchar(60),
	@ExpDate datetime,
	@Memo nvarchar(128)
AS
INSERT INTO SFreightApplyDetail (
	SFreightApplyDetailID, SFreightApplyID, POL, POD, ContainerVolume, ExpectedCarrierID,
	ExpectedPrice, CarrierID, Freight20, Freight40, Freight40HQ, FreightOther, AddonFee,
	ClosingDate, DeliveryDate, TransitTime, ExpDate, Memo)
VALUES (
	@SFreightApplyDetailID, @SFreightApplyID, @POL, @POD, @ContainerVolume, @ExpectedCarrierID,
	@ExpectedPrice, @CarrierID, @Freight20, @Freight40, @Freight40HQ, @FreightOther, @AddonFee,
	@ClosingDate, @DeliveryDate, @TransitTime, @ExpDate, @Memo);
GO

CREATE PROCEDURE UpdateSFreightApplyDetail
	@SFreightApplyDetailID nvarchar(10),
	@SFreightApplyID nvarchar(10),
	@POL nvarchar(10),
	@POD nvarchar(10),
	@ContainerVolume nvarchar(60),
	@ExpectedCarrierID nvarchar(10),
	@ExpectedPrice nvarchar(30),
	@CarrierID nvarchar(10),
	@Freight20 nvarchar(30),
	@Freight40 nvarchar(30),
	@Freight40HQ nvarchar(30),
	@FreightOther nvarchar(30),
	@AddonFee nvarchar(60),
	@ClosingDate nvarchar(60),
	@DeliveryDate nvarchar(60),
	@TransitTime nvarchar(60),
	@ExpDate datetime,
	@Memo nvarchar(128)
AS
UPDATE SFreightApplyDetail SET
	SFreightApplyID = @SFreightApplyID,
	POL = @POL,
	POD = @POD,
	ContainerVolume = @ContainerVolume,
	ExpectedCarrierID = @ExpectedCarrierID,
	ExpectedPrice = @ExpectedPrice,
	CarrierID = @CarrierID,
	Freight20 = @Freight20,
	Freight40 = @Freight40,
	Freight40HQ = @Freight40HQ,
	FreightOther = @FreightOther,
	AddonFee = @AddonFee,
	ClosingDate = @ClosingDate,
	DeliveryDate = @DeliveryDate,
	TransitTime = @TransitTime,
	ExpDate = @ExpDate,
	Memo = @Memo
WHERE SFreightApplyDetailID = @SFreightApplyDetailID;
GO

CREATE PROCEDURE DeleteSFreightApplyDetail
	@SFreightApplyDetailID nvarchar(20)
AS
DELETE FROM SFreightApplyDetail WHERE SFreightApplyDetailID = @SFreightApplyDetailID;
GO

-- SFreightIssue

CREATE PROCEDURE GetSFreightIssueByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SFreightIssue WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSFreightIssueBySFreightIssueID
	@SFreightIssueID nvarchar(20)
AS
SELECT * FROM SFreightIssue WHERE SFreightIssueID = @SFreightIssueID;
GO

CREATE PROCEDURE InsertSFreightIssue
	@SFreightIssueID nvarchar(10),
	@POL nvarchar(10),
	@POD nvarchar(10),
	@RegionID nvarchar(10),
	@Freight20 nvarchar(30),
	@Freight40 nvarchar(30),
	@Freight40HQ nvarchar(30),
	@FreightOther nvarchar(30),
	@AddonFee nvarchar(60),
	@CarrierID nvarchar(10),
	@ExpDate datetime,
	@ClosingDate nvarchar(60),
	@DeliveryDate nvarchar(60),
	@TransitTime nvarchar(60),
	@Remark nvarchar(128),
	@ReplyContent nvarchar(1024),
	@MarketingID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@UpdateID nvarchar(10),
	@UpdateTime datetime,
	@SFreightIssueStautsID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO SFreightIssue (
	SFreightIssueID, POL, POD, RegionID, Freight20, Freight40, Freight40HQ, FreightOther, AddonFee,
	CarrierID, ExpDate, ClosingDate, DeliveryDate, TransitTime, Remark, ReplyContent, MarketingID,
	Creator, CreateTime, UpdateID, UpdateTime, SFreightIssueStautsID, Memo)
VALUES (
	@SFreightIssueID, @POL, @POD, @RegionID, @Freight20, @Freight40, @Freight40HQ, @FreightOther,
	@AddonFee, @CarrierID, @ExpDate, @ClosingDate, @DeliveryDate, @TransitTime, @Remark,
	@ReplyContent, @MarketingID, @Creator, @CreateTime, @UpdateID, @UpdateTime,
	@SFreightIssueStautsID, @Memo);
GO

CREATE PROCEDURE UpdateSFreightIssue
	@SFreightIssueID nvarchar(10),
	@POL nvarchar(10),
	@POD nvarchar(10),
	@RegionID nvarchar(10),
	@Freight20 nvarchar(30),
	@Freight40 nvarchar(30),
	@Freight40HQ nvarchar(30),
	@FreightOther nvarchar(30),
	@AddonFee nvarchar(60),
	@CarrierID nvarchar(10),
	@ExpDate datetime,
	@ClosingDate nvarchar(60),
	@DeliveryDate nvarchar(60),
	@TransitTime nvarchar(60),
	@Remark nvarchar(128),
	@ReplyContent nvarchar(1024),
	@MarketingID nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@UpdateID nvarchar(10),
	@UpdateTime datetime,
	@SFreightIssueStautsID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE SFreightIssue SET
	POL = @POL,
	POD = @POD,
	RegionID = @RegionID,
	Freight20 = @Freight20,
	Freight40 = @Freight40,
	Freight40HQ = @Freight40HQ,
	FreightOther = @FreightOther,
	AddonFee = @AddonFee,
	CarrierID = @CarrierID,
	ExpDate = @ExpDate,
	ClosingDate = @ClosingDate,
	DeliveryDate = @DeliveryDate,
	TransitTime = @TransitTime,
	Remark = @Remark,
	ReplyContent = @ReplyContent,
	MarketingID = @MarketingID,
	Creator = @Creator,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	SFreightIssueStautsID = @SFreightIssueStautsID,
	Memo = @Memo
WHERE SFreightIssueID = @SFreightIssueID;
GO

CREATE PROCEDURE DeleteSFreightIssue
	@SFreightIssueID nvarchar(20)
AS
DELETE FROM SFreightIssue WHERE SFreightIssueID = @SFreightIssueID;
GO

-- SMission

CREATE PROCEDURE GetSMissionByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SMission WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSMissionBySMissionID
	@SMissionID nvarchar(20)
AS
SELECT * FROM SMission WHERE SMissionID = @SMissionID;
GO

CREATE PROCEDURE InsertSMission
	@SMissionID nvarchar(10),
	@SAnalysisContentID nvarchar(10),
	@SMissionDEC nvarchar(128),
	@SaleID nvarchar(10),
	@Amount int,
	@BeginTime datetime,
	@EndTime datetime,
	@TotalAmount int,
	@SMissionStatusID nvarchar(10),
	@SResultDEC nvarchar(128),
	@OperatorID nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
INSERT INTO SMission (
	SMissionID, SAnalysisContentID, SMissionDEC, SaleID, Amount, BeginTime, EndTime, TotalAmount,
	SMissionStatusID, SResultDEC, OperatorID, CreateTime, Memo)
VALUES (
	@SMissionID, @SAnalysisContentID, @SMissionDEC, @SaleID, @Amount, @BeginTime, @EndTime,
	@TotalAmount, @SMissionStatusID, @SResultDEC, @OperatorID, @CreateTime, @Memo);
GO

CREATE PROCEDURE UpdateSMission
	@SMissionID nvarchar(10),
	@SAnalysisContentID nvarchar(10),
	@SMissionDEC nvarchar(128),
	@SaleID nvarchar(10),
	@Amount int,
	@BeginTime datetime,
	@EndTime datetime,
	@TotalAmount int,
	@SMissionStatusID nvarchar(10),
	@SResultDEC nvarchar(128),
	@OperatorID nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
UPDATE SMission SET
	SAnalysisContentID = @SAnalysisContentID,
	SMissionDEC = @SMissionDEC,
	SaleID = @SaleID,
	Amount = @Amount,
	BeginTime = @BeginTime,
	EndTime = @EndTime,
	TotalAmount = @TotalAmount,
	SMissionStatusID = @SMissionStatusID,
	SResultDEC = @SResultDEC,
	OperatorID = @OperatorID,
	CreateTime = @CreateTime,
	Memo = @Memo
WHERE SMissionID = @SMissionID;
GO

CREATE PROCEDURE DeleteSMission
	@SMissionID nvarchar(20)
AS
DELETE FROM SMission WHERE SMissionID = @SMissionID;
GO

-- SOpportunity

CREATE PROCEDURE GetSOpportunityByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SOpportunity WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSOpportunityBySOpportunityID
	@SOpportunityID nvarchar(20)
AS
SELECT * FROM SOpportunity WHERE SOpportunityID = @SOpportunityID;
GO

CREATE PROCEDURE InsertSOpportunity
	@SOpportunityID nvarchar(10),
	@SCustomerID nvarchar(10),
	@OpportunityDesc nvarchar(128),
	@ContactInterval int,
	@NextCallTime datetime,
	@POL nvarchar(10),
	@POD nvarchar(10),
	@ContainerSizeID1 nvarchar(10),
	@ContainerSizeID2 nvarchar(10),
	@ContainerSizeID3 nvarchar(10),
	@ContainerNumber1 int,
	@ContainerNumber2 int,
	@ContainerNumber3 int,
	@ContainerVolume nvarchar(60),
	@ContainerT bit,
	@EstTransitTime datetime,
	@EstProfit bit,
	@SOpportunityResultID nvarchar(10),
	@ReasonAnalysis nvarchar(128),
	@SaleID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
INSERT INTO SOpportunity (
	SOpportunityID, SCustomerID, OpportunityDesc, ContactInterval, NextCallTime, POL, POD,
	ContainerSizeID1, ContainerSizeID2, ContainerSizeID3, ContainerNumber1, ContainerNumber2,
	ContainerNumber3, ContainerVolume, ContainerT, EstTransitTime, EstProfit, SOpportunityResultID,
	ReasonAnalysis, SaleID, BranchID, CreateID, CreateTime, Memo)
VALUES (
	@SOpportunityID, @SCustomerID, @OpportunityDesc, @ContactInterval, @NextCallTime, @POL, @POD,
	@ContainerSizeID1, @ContainerSizeID2, @ContainerSizeID3, @ContainerNumber1, @ContainerNumber2,
	@ContainerNumber3, @ContainerVolume, @ContainerT, @EstTransitTime, @EstProfit,
	@SOpportunityResultID, @ReasonAnalysis, @SaleID, @BranchID, @CreateID, @CreateTime, @Memo);
GO

CREATE PROCEDURE UpdateSOpportunity
	@SOpportunityID nvarchar(10),
	@SCustomerID nvarchar(10),
	@OpportunityDesc nvarchar(128),
	@ContactInterval int,
	@NextCallTime datetime,
	@POL nvarchar(10),
	@POD nvarchar(10),
	@ContainerSizeID1 nvarchar(10),
	@ContainerSizeID2 nvarchar(10),
	@ContainerSizeID3 nvarchar(10),
	@ContainerNumber1 int,
	@ContainerNumber2 int,
	@ContainerNumber3 int,
	@ContainerVolume nvarchar(60),
	@ContainerT bit,
	@EstTransitTime datetime,
	@EstProfit bit,
	@SOpportunityResultID nvarchar(10),
	@ReasonAnalysis nvarchar(128),
	@SaleID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
UPDATE SOpportunity SET
	SCustomerID = @SCustomerID,
	OpportunityDesc = @OpportunityDesc,
	ContactInterval = @ContactInterval,
	NextCallTime = @NextCallTime,
	POL = @POL,
	POD = @POD,
	ContainerSizeID1 = @ContainerSizeID1,
	ContainerSizeID2 = @ContainerSizeID2,
	ContainerSizeID3 = @ContainerSizeID3,
	ContainerNumber1 = @ContainerNumber1,
	ContainerNumber2 = @ContainerNumber2,
	ContainerNumber3 = @ContainerNumber3,
	ContainerVolume = @ContainerVolume,
	ContainerT = @ContainerT,
	EstTransitTime = @EstTransitTime,
	EstProfit = @EstProfit,
	SOpportunityResultID = @SOpportunityResultID,
	ReasonAnalysis = @ReasonAnalysis,
	SaleID = @SaleID,
	BranchID = @BranchID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	Memo = @Memo
WHERE SOpportunityID = @SOpportunityID;
GO

CREATE PROCEDURE DeleteSOpportunity
	@SOpportunityID nvarchar(20)
AS
DELETE FROM SOpportunity WHERE SOpportunityID = @SOpportunityID;
GO

-- SRateSea

CREATE PROCEDURE GetSRateSeaByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SRateSea WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSRateSeaBySRateSeaID
	@SRateSeaID nvarchar(20)
AS
SELECT * FROM SRateSea WHERE SRateSeaID = @SRateSeaID;
GO

CREATE PROCEDURE InsertSRateSea
	@SRateSeaID nvarchar(10),
	@SContractID nvarchar(10),
	@CarrierID nvarchar(10),
	@CarrierPIC nvarchar(30),
	@CarrierTEL nvarchar(30),
	@CarrierFAX nvarchar(30),
	@CarrierMobile nvarchar(30),
	@CarrierEmail nvarchar(30),
	@CarrierMsn nvarchar(30),
	@CargoID nvarchar(10),
	@CargoPIC nvarchar(30),
	@CargoTEL nvarchar(30),
	@CargoFAX nvarchar(30),
	@CargoMobile nvarchar(30),
	@CargoEmail nvarchar(30),
	@CargoMsn nvarchar(30),
	@RegionID nvarchar(10),
	@POL nvarchar(10),
	@POD nvarchar(10),
	@TransferPort nvarchar(10),
	@SRateLevelID nvarchar(10),
	@SellDesc nvarchar(128),
	@DeliveryWeek nvarchar(50),
	@ClosingWeek nvarchar(50),
	@EffDate smalldatetime,
	@ExpDate smalldatetime,
	@TransitTime nvarchar(50),
	@IsAuditing bit,
	@AuditID nvarchar(10),
	@AuditTime smalldatetime,
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@SRateStatusID nvarchar(10),
	@Memo nvarchar(1024)
AS
INSERT INTO SRateSea (
	SRateSeaID, SContractID, CarrierID, CarrierPIC, CarrierTEL, CarrierFAX, CarrierMobile,
	CarrierEmail, CarrierMsn, CargoID, CargoPIC, CargoTEL, CargoFAX, CargoMobile, CargoEmail,
	CargoMsn, RegionID, POL, POD, TransferPort, SRateLevelID, SellDesc, DeliveryWeek, ClosingWeek,
	EffDate, ExpDate, TransitTime, IsAuditing, AuditID, AuditTime, BranchID, CreateID, CreateTime,
	UpdateID, UpdateTime, SRateStatusID, Memo)
VALUES (
	@SRateSeaID, @SContractID, @CarrierID, @CarrierPIC, @CarrierTEL, @CarrierFAX, @CarrierMobile,
	@CarrierEmail, @CarrierMsn, @CargoID, @CargoPIC, @CargoTEL, @CargoFAX, @CargoMobile,
	@CargoEmail, @CargoMsn, @RegionID, @POL, @POD, @TransferPort, @SRateLevelID, @SellDesc,
	@DeliveryWeek, @ClosingWeek, @EffDate, @ExpDate, @TransitTime, @IsAuditing, @AuditID,
	@AuditTime, @BranchID, @CreateID, @CreateTime, @UpdateID, @UpdateTime, @SRateStatusID, @Memo);
GO

CREATE PROCEDURE UpdateSRateSea
	@SRateSeaID nvarchar(10),
	@SContractID nvarchar(10),
	@CarrierID nvarchar(10),
	@CarrierPIC nvarchar(30),
	@CarrierTEL nvarchar(30),
	@CarrierFAX nvarchar(30),
	@CarrierMobile nvarchar(30),
	@CarrierEmail nvarchar(30),
	@CarrierMsn nvarchar(30),
	@CargoID nvarchar(10),
	@CargoPIC nvarchar(30),
	@CargoTEL nvarchar(30),
	@CargoFAX nvarchar(30),
	@CargoMobile nvarchar(30),
	@CargoEmail nvarchar(30),
	@CargoMsn nvarchar(30),
	@RegionID nvarchar(10),
	@POL nvarchar(10),
	@POD nvarchar(10),
	@TransferPort nvarchar(10),
	@SRateLevelID nvarchar(10),
	@SellDesc nvarchar(128),
	@DeliveryWeek nvarchar(50),
	@ClosingWeek nvarchar(50),
	@EffDate smalldatetime,
	@ExpDate smalldatetime,
	@TransitTime nvarchar(50),
	@IsAuditing bit,
	@AuditID nvarchar(10),
	@AuditTime smalldatetime,
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(10),
	@UpdateTime smalldatetime,
	@SRateStatusID nvarchar(10),
	@Memo nvarchar(1024)
AS
UPDATE SRateSea SET
	SContractID = @SContractID,
	CarrierID = @CarrierID,
	CarrierPIC = @CarrierPIC,
	CarrierTEL = @CarrierTEL,
	CarrierFAX = @CarrierFAX,
	CarrierMobile = @CarrierMobile,
	CarrierEmail = @CarrierEmail,
	CarrierMsn = @CarrierMsn,
	CargoID = @CargoID,
	CargoPIC = @CargoPIC,
	CargoTEL = @CargoTEL,
	CargoFAX = @CargoFAX,
	CargoMobile = @CargoMobile,
	CargoEmail = @CargoEmail,
	CargoMsn = @CargoMsn,
	RegionID = @RegionID,
	POL = @POL,
	POD = @POD,
	TransferPort = @TransferPort,
	SRateLevelID = @SRateLevelID,
	SellDesc = @SellDesc,
	DeliveryWeek = @DeliveryWeek,
	ClosingWeek = @ClosingWeek,
	EffDate = @EffDate,
	ExpDate = @ExpDate,
	TransitTime = @TransitTime,
	IsAuditing = @IsAuditing,
	AuditID = @AuditID,
	AuditTime = @AuditTime,
	BranchID = @BranchID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	SRateStatusID = @SRateStatusID,
	Memo = @Memo
WHERE SRateSeaID = @SRateSeaID;
GO

CREATE PROCEDURE DeleteSRateSea
	@SRateSeaID nvarchar(20)
AS
DELETE FROM SRateSea WHERE SRateSeaID = @SRateSeaID;
GO

-- SRateSeaDetail

CREATE PROCEDURE GetSRateSeaDetailByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SRateSeaDetail WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSRateSeaDetailBySRateSeaDetailID
	@SRateSeaDetailID nvarchar(20)
AS
SELECT * FROM SRateSeaDetail WHERE SRateSeaDetailID = @SRateSeaDetailID;
GO

CREATE PROCEDURE InsertSRateSeaDetail
	@SRateSeaDetailID nvarchar(10),
	@SRateSeaID nvarchar(10),
	@ContainerSizeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Price money,
	@PriceDesc nvarchar(60),
	@Profit money,
	@Memo nvarchar(128)
AS
INSERT INTO SRateSeaDetail (
	SRateSeaDetailID, SRateSeaID, ContainerSizeID, MoneyTypeID, Price, PriceDesc, Profit, Memo)
VALUES (
	@SRateSeaDetailID, @SRateSeaID, @ContainerSizeID, @MoneyTypeID, @Price, @PriceDesc, @Profit,
	@Memo);
GO

CREATE PROCEDURE UpdateSRateSeaDetail
	@SRateSeaDetailID nvarchar(10),
	@SRateSeaID nvarchar(10),
	@ContainerSizeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Price money,
	@PriceDesc nvarchar(60),
	@Profit money,
	@Memo nvarchar(128)
AS
UPDATE SRateSeaDetail SET
	SRateSeaID = @SRateSeaID,
	ContainerSizeID = @ContainerSizeID,
	MoneyTypeID = @MoneyTypeID,
	Price = @Price,
	PriceDesc = @PriceDesc,
	Profit = @Profit,
	Memo = @Memo
WHERE SRateSeaDetailID = @SRateSeaDetailID;
GO

CREATE PROCEDURE DeleteSRateSeaDetail
	@SRateSeaDetailID nvarchar(20)
AS
DELETE FROM SRateSeaDetail WHERE SRateSeaDetailID = @SRateSeaDetailID;
GO

-- SResource

CREATE PROCEDURE GetSResourceByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SResource WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSResourceBySResourceID
	@SResourceID nvarchar(50)
AS
SELECT * FROM SResource WHERE SResourceID = @SResourceID;
GO

CREATE PROCEDURE InsertSResource
	@SResourceID nvarchar(50),
	@SResourceName nvarchar(50),
	@SResourceTypeID nvarchar(10),
	@STradeID nvarchar(10),
	@SAreaID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime datetime,
	@BranchID nvarchar(10),
	@WebSite nvarchar(128),
	@SResourceDESC nvarchar(128),
	@SResourceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO SResource (
	SResourceID, SResourceName, SResourceTypeID, STradeID, SAreaID, CreateID, CreateTime, BranchID,
	WebSite, SResourceDESC, SResourceStatusID, Memo)
VALUES (
	@SResourceID, @SResourceName, @SResourceTypeID, @STradeID, @SAreaID, @CreateID, @CreateTime,
	@BranchID, @WebSite, @SResourceDESC, @SResourceStatusID, @Memo);
GO

CREATE PROCEDURE UpdateSResource
	@SResourceID nvarchar(50),
	@SResourceName nvarchar(50),
	@SResourceTypeID nvarchar(10),
	@STradeID nvarchar(10),
	@SAreaID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime datetime,
	@BranchID nvarchar(10),
	@WebSite nvarchar(128),
	@SResourceDESC nvarchar(128),
	@SResourceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE SResource SET
	SResourceName = @SResourceName,
	SResourceTypeID = @SResourceTypeID,
	STradeID = @STradeID,
	SAreaID = @SAreaID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	BranchID = @BranchID,
	WebSite = @WebSite,
	SResourceDESC = @SResourceDESC,
	SResourceStatusID = @SResourceStatusID,
	Memo = @Memo
WHERE SResourceID = @SResourceID;
GO

CREATE PROCEDURE DeleteSResource
	@SResourceID nvarchar(50)
AS
DELETE FROM SResource WHERE SResourceID = @SResourceID;
GO

-- SRO

CREATE PROCEDURE GetSROByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SRO WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSROBySROID
	@SROID nvarchar(20)
AS
SELECT * FROM SRO WHERE SROID = @SROID;
GO

CREATE PROCEDURE InsertSRO
	@SROID nvarchar(10),
	@RODesc nvarchar(128),
	@ReferenceNO nvarchar(20),
	@SCustomerID nvarchar(10),
	@SCustomerPIC nvarchar(20),
	@SCustomerTEL nvarchar(30),
	@SCustomerFAX nvarchar(30),
	@SCustomerMobile nvarchar(30),
	@SCustomerEmail nvarchar(30),
	@SCustomerMSN nvarchar(30),
	@ShipperID nvarchar(10),
	@ShipperPIC nvarchar(20),
	@ShipperTEL nvarchar(30),
	@ShipperFAX nvarchar(30),
	@ShipperMobile nvarchar(30),
	@ShipperEmail nvarchar(30),
	@ShipperMSN nvarchar(30),
	@ConsigneeID nvarchar(10),
	@ConsigneePIC nvarchar(20),
	@ConsigneeTEL nvarchar(30),
	@ConsigneeFAX nvarchar(30),
	@ConsigneeMobile nvarchar(30),
	@ConsigneeEmail nvarchar(30),
	@ConsigneeMSN nvarchar(30),
	@GoodsDesc nvarchar(30),
	@TransitModeID nvarchar(10),
	@GoodsWeight decimal(18, 4),
	@GoodsMeasurement decimal(18, 4),
	@ContainerSizeID1 nvarchar(10),
	@ContainerNumber1 int,
	@ContainerSizeID2 nvarchar(10),
	@ContainerNumber2 int,
	@ContainerSizeID3 nvarchar(10),
	@ContainerNumber3 int,
	@CarrierID nvarchar(10),
	@CarrierPIC nvarchar(20),
	@CarrierTEL nvarchar(30),
	@CarrierFAX nvarchar(30),
	@CarrierMobile nvarchar(30),
	@CarrierEmail nvarchar(30),
	@CarrierMsn nvarchar(30),
	@POL nvarchar(10),
	@POD nvarchar(10),
	@ReadyDate smalldatetime,
	@ClosingDate smalldatetime,
	@ETD smalldatetime,
	@ETA smalldatetime,
	@ContactInterval decimal(18, 4),
	@NextContactDate smalldatetime,
	@Principal nvarchar(10),
	@CoPrincipal nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@SROStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO SRO (
	SROID, RODesc, ReferenceNO, SCustomerID, SCustomerPIC, SCustomerTEL, SCustomerFAX,
	SCustomerMobile, SCustomerEmail, SCustomerMSN, ShipperID, ShipperPIC, ShipperTEL, ShipperFAX,
	ShipperMobile, ShipperEmail, ShipperMSN, ConsigneeID, ConsigneePIC, ConsigneeTEL, ConsigneeFAX,
	ConsigneeMobile, ConsigneeEmail, ConsigneeMSN, GoodsDesc, TransitModeID, GoodsWeight,
	GoodsMeasurement, ContainerSizeID1, ContainerNumber1, ContainerSizeID2, ContainerNumber2,
	ContainerSizeID3, ContainerNumber3, CarrierID, CarrierPIC, CarrierTEL, CarrierFAX,
	CarrierMobile, CarrierEmail, CarrierMsn, POL, POD, ReadyDate, ClosingDate, ETD, ETA,
	ContactInterval, NextContactDate, Principal, CoPrincipal, BranchID, CreateID, CreateTime,
	SROStatusID, Memo)
VALUES (
	@SROID, @RODesc, @ReferenceNO, @SCustomerID, @SCustomerPIC, @SCustomerTEL, @SCustomerFAX,
	@SCustomerMobile, @SCustomerEmail, @SCustomerMSN, @ShipperID, @ShipperPIC, @ShipperTEL,
	@ShipperFAX, @ShipperMobile, @ShipperEmail, @ShipperMSN, @ConsigneeID, @ConsigneePIC,
	@ConsigneeTEL, @ConsigneeFAX, @ConsigneeMobile, @ConsigneeEmail, @ConsigneeMSN, @GoodsDesc,
	@TransitModeID, @GoodsWeight, @GoodsMeasurement, @ContainerSizeID1, @ContainerNumber1,
	@ContainerSizeID2, @ContainerNumber2, @ContainerSizeID3, @ContainerNumber3, @CarrierID,
	@CarrierPIC, @CarrierTEL, @CarrierFAX, @CarrierMobile, @CarrierEmail, @CarrierMsn, @POL, @POD,
	@ReadyDate, @ClosingDate, @ETD, @ETA, @ContactInterval, @NextContactDate, @Principal,
	@CoPrincipal, @BranchID, @CreateID, @CreateTime, @SROStatusID, @Memo);
GO

CREATE PROCEDURE UpdateSRO
	@SROID nvarchar(10),
	@RODesc nvarchar(128),
	@ReferenceNO nvarchar(20),
	@SCustomerID nvarchar(10),
	@SCustomerPIC nvarchar(20),
	@SCustomerTEL nvarchar(30),
	@SCustomerFAX nvarchar(30),
	@SCustomerMobile nvarchar(30),
	@SCustomerEmail nvarchar(30),
	@SCustomerMSN nvarchar(30),
	@ShipperID nvarchar(10),
	@ShipperPIC nvarchar(20),
	@ShipperTEL nvarchar(30),
	@ShipperFAX nvarchar(30),
	@ShipperMobile nvarchar(30),
	@ShipperEmail nvarchar(30),
	@ShipperMSN nvarchar(30),
	@ConsigneeID nvarchar(10),
	@ConsigneePIC nvarchar(20),
	@ConsigneeTEL nvarchar(30),
	@ConsigneeFAX nvarchar(30),
	@ConsigneeMobile nvarchar(30),
	@ConsigneeEmail nvarchar(30),
	@ConsigneeMSN nvarchar(30),
	@GoodsDesc nvarchar(30),
	@TransitModeID nvarchar(10),
	@GoodsWeight decimal(18, 4),
	@GoodsMeasurement decimal(18, 4),
	@ContainerSizeID1 nvarchar(10),
	@ContainerNumber1 int,
	@ContainerSizeID2 nvarchar(10),
	@ContainerNumber2 int,
	@ContainerSizeID3 nvarchar(10),
	@ContainerNumber3 int,
	@CarrierID nvarchar(10),
	@CarrierPIC nvarchar(20),
	@CarrierTEL nvarchar(30),
	@CarrierFAX nvarchar(30),
	@CarrierMobile nvarchar(30),
	@CarrierEmail nvarchar(30),
	@CarrierMsn nvarchar(30),
	@POL nvarchar(10),
	@POD nvarchar(10),
	@ReadyDate smalldatetime,
	@ClosingDate smalldatetime,
	@ETD smalldatetime,
	@ETA smalldatetime,
	@ContactInterval decimal(18, 4),
	@NextContactDate smalldatetime,
	@Principal nvarchar(10),
	@CoPrincipal nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime smalldatetime,
	@SROStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE SRO SET
	RODesc = @RODesc,
	ReferenceNO = @ReferenceNO,
	SCustomerID = @SCustomerID,
	SCustomerPIC = @SCustomerPIC,
	SCustomerTEL = @SCustomerTEL,
	SCustomerFAX = @SCustomerFAX,
	SCustomerMobile = @SCustomerMobile,
	SCustomerEmail = @SCustomerEmail,
	SCustomerMSN = @SCustomerMSN,
	ShipperID = @ShipperID,
	ShipperPIC = @ShipperPIC,
	ShipperTEL = @ShipperTEL,
	ShipperFAX = @ShipperFAX,
	ShipperMobile = @ShipperMobile,
	ShipperEmail = @ShipperEmail,
	ShipperMSN = @ShipperMSN,
	ConsigneeID = @ConsigneeID,
	ConsigneePIC = @ConsigneePIC,
	ConsigneeTEL = @ConsigneeTEL,
	ConsigneeFAX = @ConsigneeFAX,
	ConsigneeMobile = @ConsigneeMobile,
	ConsigneeEmail = @ConsigneeEmail,
	ConsigneeMSN = @ConsigneeMSN,
	GoodsDesc = @GoodsDesc,
	TransitModeID = @TransitModeID,
	GoodsWeight = @GoodsWeight,
	GoodsMeasurement = @GoodsMeasurement,
	ContainerSizeID1 = @ContainerSizeID1,
	ContainerNumber1 = @ContainerNumber1,
	ContainerSizeID2 = @ContainerSizeID2,
	ContainerNumber2 = @ContainerNumber2,
	ContainerSizeID3 = @ContainerSizeID3,
	ContainerNumber3 = @ContainerNumber3,
	CarrierID = @CarrierID,
	CarrierPIC = @CarrierPIC,
	CarrierTEL = @CarrierTEL,
	CarrierFAX = @CarrierFAX,
	CarrierMobile = @CarrierMobile,
	CarrierEmail = @CarrierEmail,
	CarrierMsn = @CarrierMsn,
	POL = @POL,
	POD = @POD,
	ReadyDate = @ReadyDate,
	ClosingDate = @ClosingDate,
	ETD = @ETD,
	ETA = @ETA,
	ContactInterval = @ContactInterval,
	NextContactDate = @NextContactDate,
	Principal = @Principal,
	CoPrincipal = @CoPrincipal,
	BranchID = @BranchID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	SROStatusID = @SROStatusID,
	Memo = @Memo
WHERE SROID = @SROID;
GO

CREATE PROCEDURE DeleteSRO
	@SROID nvarchar(20)
AS
DELETE FROM SRO WHERE SROID = @SROID;
GO

-- SROLog

CREATE PROCEDURE GetSROLogByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM SROLog WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSROLogBySROLogID
	@SROLogID nvarchar(20)
AS
SELECT * FROM SROLog WHERE SROLogID = @SROLogID;
GO

CREATE PROCEDURE InsertSROLog
	@SROLogID nvarchar(10),
	@SROID nvarchar(10),
	@IsPublic bit,
	@OperateContent nvarchar(512),
	@IsRead bit,
	@ReadTime datetime,
	@OperatorID nvarchar(20),
	@OperateTime datetime,
	@Memo nvarchar(128)
AS
INSERT INTO SROLog (
	SROLogID, SROID, IsPublic, OperateContent, IsRead, ReadTime, OperatorID, OperateTime, Memo)
VALUES (
	@SROLogID, @SROID, @IsPublic, @OperateContent, @IsRead, @ReadTime, @OperatorID, @OperateTime,
	@Memo);
GO

CREATE PROCEDURE UpdateSROLog
	@SROLogID nvarchar(10),
	@SROID nvarchar(10),
	@IsPublic bit,
	@OperateContent nvarchar(512),
	@IsRead bit,
	@ReadTime datetime,
	@OperatorID nvarchar(20),
	@OperateTime datetime,
	@Memo nvarchar(128)
AS
UPDATE SROLog SET
	SROID = @SROID,
	IsPublic = @IsPublic,
	OperateContent = @OperateContent,
	IsRead = @IsRead,
	ReadTime = @ReadTime,
	OperatorID = @OperatorID,
	OperateTime = @OperateTime,
	Memo = @Memo
WHERE SROLogID = @SROLogID;
GO

CREATE PROCEDURE DeleteSROLog
	@SROLogID nvarchar(20)
AS
DELETE FROM SROLog WHERE SROLogID = @SROLogID;
GO

-- Stack

CREATE PROCEDURE GetStackByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM Stack WHERE ' + @Condition);
GO

CREATE PROCEDURE GetStackByStackID
	@StackID nvarchar(20)
AS
SELECT * FROM Stack WHERE StackID = @StackID;
GO

CREATE PROCEDURE InsertStack
	@StackID nvarchar(10),
	@BranchID nvarchar(10),
	@StackName nvarchar(60),
	@StackAddress nvarchar(128),
	@StackPIC nvarchar(30),
	@StackTel nvarchar(30),
	@StackFax nvarchar(30),
	@StackMobile nvarchar(30),
	@Memo nvarchar(128)
AS
INSERT INTO Stack (
	StackID, BranchID, StackName, StackAddress, StackPIC, StackTel, StackFax, StackMobile, Memo)
VALUES (
	@StackID, @BranchID, @StackName, @StackAddress, @StackPIC, @StackTel, @StackFax, @StackMobile,
	@Memo);
GO

CREATE PROCEDURE UpdateStack
	@StackID nvarchar(10),
	@BranchID nvarchar(10),
	@StackName nvarchar(60),
	@StackAddress nvarchar(128),
	@StackPIC nvarchar(30),
	@StackTel nvarchar(30),
	@StackFax nvarchar(30),
	@StackMobile nvarchar(30),
	@Memo nvarchar(128)
AS
UPDATE Stack SET
	BranchID = @BranchID,
	StackName = @StackName,
	StackAddress = @StackAddress,
	StackPIC = @StackPIC,
	StackTel = @StackTel,
	StackFax = @StackFax,
	StackMobile = @StackMobile,
	Memo = @Memo
WHERE StackID = @StackID;
GO

CREATE PROCEDURE DeleteStack
	@StackID nvarchar(20)
AS
DELETE FROM Stack WHERE StackID = @StackID;
GO

-- SysParm

CREATE PROCEDURE GetSysParmByCondition
	@Condition nvarchar(256)
AS
EXEC('SELECT * FROM SysParm WHERE ' + @Condition);
GO

CREATE PROCEDURE GetSysParmBySysParmID
	@SysParmID nvarchar(20)
AS
SELECT * FROM SysParm WHERE SysParmID = @SysParmID;
GO

CREATE PROCEDURE InsertSysParm
	@SysParmID nvarchar(20),
	@SysParmValue nvarchar(512),
	@Memo nvarchar(128)
AS
INSERT INTO SysParm (
	SysParmID, SysParmValue, Memo)
VALUES (
	@SysParmID, @SysParmValue, @Memo);
GO

CREATE PROCEDURE UpdateSysParm
	@SysParmID nvarchar(20),
	@SysParmValue nvarchar(512),
	@Memo nvarchar(128)
AS
UPDATE SysParm SET
	SysParmValue = @SysParmValue,
	Memo = @Memo
WHERE SysParmID = @SysParmID;
GO

CREATE PROCEDURE DeleteSysParm
	@SysParmID nvarchar(20)
AS
DELETE FROM SysParm WHERE SysParmID = @SysParmID;
GO

-- TaxInvoice

CREATE PROCEDURE GetTaxInvoiceByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM TaxInvoice WHERE ' + @Condition);
GO

CREATE PROCEDURE GetTaxInvoiceByTaxInvoiceID
	@TaxInvoiceID nvarchar(20)
AS
SELECT * FROM TaxInvoice WHERE TaxInvoiceID = @TaxInvoiceID;
GO

CREATE PROCEDURE InsertTaxInvoice
	@TaxInvoiceID nvarchar(10),
	@CoagentID nvarchar(10),
	@TaxInvoiceTypeID nvarchar(10),
	@AccountMoneyTypeID nvarchar(10),
	@AccountAmount money,
	@MoneyTypeID nvarchar(10),
	@Amount money,
	@DisplayMode nvarchar(10),
	@NoMode nvarchar(10),
	@IsDisplayUnitPrice bit,
	@IsDisplayOriginal bit,
	@BranchBankID nvarchar(10),
	@TaxInvoiceNo nvarchar(60),
	@Payer nvarchar(60),
	@TemplateID nvarchar(10),
	@FileContent text,
	@JobIDInfo nvarchar(128),
	@InvoiceNoInfo nvarchar(128),
	@BranchID nvarchar(10),
	@IssuedDate datetime,
	@Creator nvarchar(10),
	@CreateTime datetime,
	@TaxInvoiceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO TaxInvoice (
	TaxInvoiceID, CoagentID, TaxInvoiceTypeID, AccountMoneyTypeID, AccountAmount, MoneyTypeID,
	Amount, DisplayMode, NoMode, IsDisplayUnitPrice, IsDisplayOriginal, BranchBankID, TaxInvoiceNo,
	Payer, TemplateID, FileContent, JobIDInfo, InvoiceNoInfo, BranchID, IssuedDate, Creator,
	CreateTime, TaxInvoiceStatusID, Memo)
VALUES (
	@TaxInvoiceID, @CoagentID, @TaxInvoiceTypeID, @AccountMoneyTypeID, @AccountAmount, @MoneyTypeID,
	@Amount, @DisplayMode, @NoMode, @IsDisplayUnitPrice, @IsDisplayOriginal, @BranchBankID,
	@TaxInvoiceNo, @Payer, @TemplateID, @FileContent, @JobIDInfo, @InvoiceNoInfo, @BranchID,
	@IssuedDate, @Creator, @CreateTime, @TaxInvoiceStatusID, @Memo);
GO

CREATE PROCEDURE UpdateTaxInvoice
	@TaxInvoiceID nvarchar(10),
	@CoagentID nvarchar(10),
	@TaxInvoiceTypeID nvarchar(10),
	@AccountMoneyTypeID nvarchar(10),
	@AccountAmount money,
	@MoneyTypeID nvarchar(10),
	@Amount money,
	@DisplayMode nvarchar(10),
	@NoMode nvarchar(10),
	@IsDisplayUnitPrice bit,
	@IsDisplayOriginal bit,
	@BranchBankID nvarchar(10),
	@TaxInvoiceNo nvarchar(60),
	@Payer nvarchar(60),
	@TemplateID nvarchar(10),
	@FileContent text,
	@JobIDInfo nvarchar(128),
	@InvoiceNoInfo nvarchar(128),
	@BranchID nvarchar(10),
	@IssuedDate datetime,
	@Creator nvarchar(10),
	@CreateTime datetime,
	@TaxInvoiceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE TaxInvoice SET
	CoagentID = @CoagentID,
	TaxInvoiceTypeID = @TaxInvoiceTypeID,
	AccountMoneyTypeID = @AccountMoneyTypeID,
	AccountAmount = @AccountAmount,
	MoneyTypeID = @MoneyTypeID,
	Amount = @Amount,
	DisplayMode = @DisplayMode,
	NoMode = @NoMode,
	IsDisplayUnitPrice = @IsDisplayUnitPrice,
	IsDisplayOriginal = @IsDisplayOriginal,
	BranchBankID = @BranchBankID,
	TaxInvoiceNo = @TaxInvoiceNo,
	Payer = @Payer,
	TemplateID = @TemplateID,
	FileContent = @FileContent,
	JobIDInfo = @JobIDInfo,
	InvoiceNoInfo = @InvoiceNoInfo,
	BranchID = @BranchID,
	IssuedDate = @IssuedDate,
	Creator = @Creator,
	CreateTime = @CreateTime,
	TaxInvoiceStatusID = @TaxInvoiceStatusID,
	Memo = @Memo
WHERE TaxInvoiceID = @TaxInvoiceID;
GO

CREATE PROCEDURE DeleteTaxInvoice
	@TaxInvoiceID nvarchar(20)
AS
DELETE FROM TaxInvoice WHERE TaxInvoiceID = @TaxInvoiceID;
GO

-- TaxInvoiceAccount

CREATE PROCEDURE GetTaxInvoiceAccountByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM TaxInvoiceAccount WHERE ' + @Condition);
GO

CREATE PROCEDURE GetTaxInvoiceAccountByTaxInvoiceAccountID
	@TaxInvoiceAccountID nvarchar(20)
AS
SELECT * FROM TaxInvoiceAccount WHERE TaxInvoiceAccountID = @TaxInvoiceAccountID;
GO

CREATE PROCEDURE InsertTaxInvoiceAccount
	@TaxInvoiceAccountID nvarchar(10),
	@TaxInvoiceID nvarchar(10),
	@AccountID nvarchar(10),
	@Memo nvarchar(60)
AS
INSERT INTO TaxInvoiceAccount (
	TaxInvoiceAccountID, TaxInvoiceID, AccountID, Memo)
VALUES (
	@TaxInvoiceAccountID, @TaxInvoiceID, @AccountID, @Memo);
GO

CREATE PROCEDURE UpdateTaxInvoiceAccount
	@TaxInvoiceAccountID nvarchar(10),
	@TaxInvoiceID nvarchar(10),
	@AccountID nvarchar(10),
	@Memo nvarchar(60)
AS
UPDATE TaxInvoiceAccount SET
	TaxInvoiceID = @TaxInvoiceID,
	AccountID = @AccountID,
	Memo = @Memo
WHERE TaxInvoiceAccountID = @TaxInvoiceAccountID;
GO

CREATE PROCEDURE DeleteTaxInvoiceAccount
	@TaxInvoiceAccountID nvarchar(20)
AS
DELETE FROM TaxInvoiceAccount WHERE TaxInvoiceAccountID = @TaxInvoiceAccountID;
GO

-- TaxInvoiceJobBalance

CREATE PROCEDURE GetTaxInvoiceJobBalanceByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM TaxInvoiceJobBalance WHERE ' + @Condition);
GO

CREATE PROCEDURE GetTaxInvoiceJobBalanceByTaxInvoiceJobBalanceID
	@TaxInvoiceJobBalanceID nvarchar(20)
AS
SELECT * FROM TaxInvoiceJobBalance WHERE TaxInvoiceJobBalanceID = @TaxInvoiceJobBalanceID;
GO

CREATE PROCEDURE InsertTaxInvoiceJobBalance
	@TaxInvoiceJobBalanceID nvarchar(10),
	@TaxInvoiceID nvarchar(10),
	@JobBalanceID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO TaxInvoiceJobBalance (
	TaxInvoiceJobBalanceID, TaxInvoiceID, JobBalanceID, Memo)
VALUES (
	@TaxInvoiceJobBalanceID, @TaxInvoiceID, @JobBalanceID, @Memo);
GO

CREATE PROCEDURE UpdateTaxInvoiceJobBalance
	@TaxInvoiceJobBalanceID nvarchar(10),
	@TaxInvoiceID nvarchar(10),
	@JobBalanceID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE TaxInvoiceJobBalance SET
	TaxInvoiceID = @TaxInvoiceID,
	JobBalanceID = @JobBalanceID,
	Memo = @Memo
WHERE TaxInvoiceJobBalanceID = @TaxInvoiceJobBalanceID;
GO

CREATE PROCEDURE DeleteTaxInvoiceJobBalance
	@TaxInvoiceJobBalanceID nvarchar(20)
AS
DELETE FROM TaxInvoiceJobBalance WHERE TaxInvoiceJobBalanceID = @TaxInvoiceJobBalanceID;
GO

-- Template

CREATE PROCEDURE GetTemplateByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM Template WHERE ' + @Condition);
GO

CREATE PROCEDURE GetTemplateByTemplateID
	@TemplateID nvarchar(20)
AS
SELECT * FROM Template WHERE TemplateID = @TemplateID;
GO

CREATE PROCEDURE InsertTemplate
	@TemplateID nvarchar(10),
	@TemplateTypeID nvarchar(10),
	@SecuObjID nvarchar(10),
	@IsDefault bit,
	@CoagentID nvarchar(10),
	@TemplateDesc nvarchar(128),
	@TemplateContent image,
	@VersionNumber int,
	@Memo nvarchar(128)
AS
INSERT INTO Template (
	TemplateID, TemplateTypeID, SecuObjID, IsDefault, CoagentID, TemplateDesc, TemplateContent,
	VersionNumber, Memo)
VALUES (
	@TemplateID, @TemplateTypeID, @SecuObjID, @IsDefault, @CoagentID, @TemplateDesc,
	@TemplateContent, @VersionNumber, @Memo);
GO

CREATE PROCEDURE UpdateTemplate
	@TemplateID nvarchar(10),
	@TemplateTypeID nvarchar(10),
	@SecuObjID nvarchar(10),
	@IsDefault bit,
	@CoagentID nvarchar(10),
	@TemplateDesc nvarchar(128),
	@TemplateContent image,
	@VersionNumber int,
	@Memo nvarchar(128)
AS
UPDATE Template SET
	TemplateTypeID = @TemplateTypeID,
	SecuObjID = @SecuObjID,
	IsDefault = @IsDefault,
	CoagentID = @CoagentID,
	TemplateDesc = @TemplateDesc,
	TemplateContent = @TemplateContent,
	VersionNumber = @VersionNumber,
	Memo = @Memo
WHERE TemplateID = @TemplateID;
GO

CREATE PROCEDURE DeleteTemplate
	@TemplateID nvarchar(20)
AS
DELETE FROM Template WHERE TemplateID = @TemplateID;
GO

-- TemplateScript

CREATE PROCEDURE GetTemplateScriptByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM TemplateScript WHERE ' + @Condition);
GO

CREATE PROCEDURE GetTemplateScriptByTemplateScriptID
	@TemplateScriptID nvarchar(20)
AS
SELECT * FROM TemplateScript WHERE TemplateScriptID = @TemplateScriptID;
GO

CREATE PROCEDURE InsertTemplateScript
	@TemplateScriptID nvarchar(10),
	@TemplateScriptTypeID nvarchar(10),
	@TemplateScriptName nvarchar(60),
	@TemplateScriptDesc nvarchar(128),
	@Script nvarchar(1024),
	@SqlSPName nvarchar(60),
	@ScriptFileName nvarchar(60),
	@TargetFileName nvarchar(60),
	@Attribute1 nvarchar(30),
	@Attribute2 nvarchar(30),
	@Attribute3 nvarchar(30),
	@IsDefault bit,
	@Memo nvarchar(128)
AS
INSERT INTO TemplateScript (
	TemplateScriptID, TemplateScriptTypeID, TemplateScriptName, TemplateScriptDesc, Script,
	SqlSPName, ScriptFileName, TargetFileName, Attribute1, Attribute2, Attribute3, IsDefault, Memo)
VALUES (
	@TemplateScriptID, @TemplateScriptTypeID, @TemplateScriptName, @TemplateScriptDesc, @Script,
	@SqlSPName, @ScriptFileName, @TargetFileName, @Attribute1, @Attribute2, @Attribute3, @IsDefault,
	@Memo);
GO

CREATE PROCEDURE UpdateTemplateScript
	@TemplateScriptID nvarchar(10),
	@TemplateScriptTypeID nvarchar(10),
	@TemplateScriptName nvarchar(60),
	@TemplateScriptDesc nvarchar(128),
	@Script nvarchar(1024),
	@SqlSPName nvarchar(60),
	@ScriptFileName nvarchar(60),
	@TargetFileName nvarchar(60),
	@Attribute1 nvarchar(30),
	@Attribute2 nvarchar(30),
	@Attribute3 nvarchar(30),
	@IsDefault bit,
	@Memo nvarchar(128)
AS
UPDATE TemplateScript SET
	TemplateScriptTypeID = @TemplateScriptTypeID,
	TemplateScriptName = @TemplateScriptName,
	TemplateScriptDesc = @TemplateScriptDesc,
	Script = @Script,
	SqlSPName = @SqlSPName,
	ScriptFileName = @ScriptFileName,
	TargetFileName = @TargetFileName,
	Attribute1 = @Attribute1,
	Attribute2 = @Attribute2,
	Attribute3 = @Attribute3,
	IsDefault = @IsDefault,
	Memo = @Memo
WHERE TemplateScriptID = @TemplateScriptID;
GO

CREATE PROCEDURE DeleteTemplateScript
	@TemplateScriptID nvarchar(20)
AS
DELETE FROM TemplateScript WHERE TemplateScriptID = @TemplateScriptID;
GO

-- TemplateType

CREATE PROCEDURE GetTemplateTypeByCondition
	@Condition char(2048)
AS
EXEC('SELECT * FROM TemplateType WHERE ' + @Condition);
GO

CREATE PROCEDURE GetTemplateTypeByTemplateTypeID
	@TemplateTypeID char(20)
AS
SELECT * FROM TemplateType WHERE TemplateTypeID = @TemplateTypeID;
GO

CREATE PROCEDURE InsertTemplateType
	@TemplateTypeID char(10),
	@TemplateCatalogID char(10),
	@TemplateTypeName char(60),
	@TemplateTypeFile char(60),
	@DataSetClass char(60),
	@Memo char(128)
AS
INSERT INTO TemplateType (
	TemplateTypeID, TemplateCatalogID, TemplateTypeName, TemplateTypeFile, DataSetClass, Memo)
VALUES (
	@TemplateTypeID, @TemplateCatalogID, @TemplateTypeName, @TemplateTypeFile, @DataSetClass, @Memo);
GO

CREATE PROCEDURE UpdateTemplateType
	@TemplateTypeID char(10),
	@TemplateCatalogID char(10),
	@TemplateTypeName char(60),
	@TemplateTypeFile char(60),
	@DataSetClass char(60),
	@Memo char(128)
AS
UPDATE TemplateType SET
	TemplateCatalogID = @TemplateCatalogID,
	TemplateTypeName = @TemplateTypeName,
	TemplateTypeFile = @TemplateTypeFile,
	DataSetClass = @DataSetClass,
	Memo = @Memo
WHERE TemplateTypeID = @TemplateTypeID;
GO

CREATE PROCEDURE DeleteTemplateType
	@TemplateTypeID char(20)
AS
DELETE FROM TemplateType WHERE TemplateTypeID = @TemplateTypeID;
GO

-- TextTemplate

CREATE PROCEDURE GetTextTemplateByCondition
	@Condition char(2048)
AS
EXEC('SELECT * FROM TextTemplate WHERE ' + @Condition);
GO

CREATE PROCEDURE GetTextTemplateByTextTemplateID
	@TextTemplateID char(30)
AS
SELECT * FROM TextTemplate WHERE TextTemplateID = @TextTemplateID;
GO

CREATE PROCEDURE InsertTextTemplate
	@TextTemplateID char(30),
	@TextTemplateName char(60),
	@KeywordDesc char(2048),
	@TextTemplateDesc char(2048),
	@Memo char(128)
AS
INSERT INTO TextTemplate (
	TextTemplateID, TextTemplateName, KeywordDesc, TextTemplateDesc, Memo)
VALUES (
	@TextTemplateID, @TextTemplateName, @KeywordDesc, @TextTemplateDesc, @Memo);
GO

CREATE PROCEDURE UpdateTextTemplate
	@TextTemplateID char(30),
	@TextTemplateName char(60),
	@KeywordDesc char(2048),
	@TextTemplateDesc char(2048),
	@Memo char(128)
AS
UPDATE TextTemplate SET
	TextTemplateName = @TextTemplateName,
	KeywordDesc = @KeywordDesc,
	TextTemplateDesc = @TextTemplateDesc,
	Memo = @Memo
WHERE TextTemplateID = @TextTemplateID;
GO

CREATE PROCEDURE DeleteTextTemplate
	@TextTemplateID char(30)
AS
DELETE FROM TextTemplate WHERE TextTemplateID = @TextTemplateID;
GO

-- TJob

CREATE PROCEDURE GetTJobByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM TJob WHERE ' + @Condition);
GO

CREATE PROCEDURE GetTJobByTJobID
	@TJobID nvarchar(20)
AS
SELECT * FROM TJob WHERE TJobID = @TJobID;
GO

CREATE PROCEDURE InsertTJob
	@TJobID nvarchar(20),
	@TJobModeID nvarchar(10),
	@TJobTypeID nvarchar(10),
	@TTruckSourceID nvarchar(10),
	@CustomerID nvarchar(10),
	@CustomerPIC nvarchar(30),
	@CustomerTEL nvarchar(30),
	@CustomerFAX nvarchar(30),
	@CustomerMobile nvarchar(30),
	@GoodsName nvarchar(50),
	@BLNo nvarchar(30),
	@TTransitTypeID nvarchar(10),
	@PickupStackID1 nvarchar(10),
	@DeliveryStackID1 nvarchar(10),
	@TRegion1 nvarchar(30),
	@Address1 nvarchar(50),
	@ContainerNumber1 nvarchar(30),
	@SealNumber1 nvarchar(30),
	@PickupStackID2 nvarchar(10),
	@DeliveryStackID2 nvarchar(10),
	@TRegion2 nvarchar(30),
	@Address2 nvarchar(50),
	@ContainerNumber2 nvarchar(30),
	@SealNumber2 nvarchar(30),
	@DispatchTime datetime,
	@TTruckID nvarchar(10),
	@DriverID nvarchar(10),
	@DispatchFileMemo nvarchar(128),
	@SettleFlagDate datetime,
	@TJobStatusID nvarchar(10),
	@BranchID nvarchar(10),
	@Principal nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
INSERT INTO TJob (
	TJobID, TJobModeID, TJobTypeID, TTruckSourceID, CustomerID, CustomerPIC, CustomerTEL,
	CustomerFAX, CustomerMobile, GoodsName, BLNo, TTransitTypeID, PickupStackID1, DeliveryStackID1,
	TRegion1, Address1, ContainerNumber1, SealNumber1, PickupStackID2, DeliveryStackID2, TRegion2,
	Address2, ContainerNumber2, SealNumber2, DispatchTime, TTruckID, DriverID, DispatchFileMemo,
	SettleFlagDate, TJobStatusID, BranchID, Principal, Creator, CreateTime, Memo)
VALUES (
	@TJobID, @TJobModeID, @TJobTypeID, @TTruckSourceID, @CustomerID, @CustomerPIC, @CustomerTEL,
	@CustomerFAX, @CustomerMobile, @GoodsName, @BLNo, @TTransitTypeID, @PickupStackID1,
	@DeliveryStackID1, @TRegion1, @Address1, @ContainerNumber1, @SealNumber1, @PickupStackID2,
	@DeliveryStackID2, @TRegion2, @Address2, @ContainerNumber2, @SealNumber2, @DispatchTime,
	@TTruckID, @DriverID, @DispatchFileMemo, @SettleFlagDate, @TJobStatusID, @BranchID, @Principal,
	@Creator, @CreateTime, @Memo);
GO

CREATE PROCEDURE UpdateTJob
	@TJobID nvarchar(20),
	@TJobModeID nvarchar(10),
	@TJobTypeID nvarchar(10),
	@TTruckSourceID nvarchar(10),
	@CustomerID nvarchar(10),
	@CustomerPIC nvarchar(30),
	@CustomerTEL nvarchar(30),
	@CustomerFAX nvarchar(30),
	@CustomerMobile nvarchar(30),
	@GoodsName nvarchar(50),
	@BLNo nvarchar(30),
	@TTransitTypeID nvarchar(10),
	@PickupStackID1 nvarchar(10),
	@DeliveryStackID1 nvarchar(10),
	@TRegion1 nvarchar(30),
	@Address1 nvarchar(50),
	@ContainerNumber1 nvarchar(30),
	@SealNumber1 nvarchar(30),
	@PickupStackID2 nvarchar(10),
	@DeliveryStackID2 nvarchar(10),
	@TRegion2 nvarchar(30),
	@Address2 nvarchar(50),
	@ContainerNumber2 nvarchar(30),
	@SealNumber2 nvarchar(30),
	@DispatchTime datetime,
	@TTruckID nvarchar(10),
	@DriverID nvarchar(10),
	@DispatchFileMemo nvarchar(128),
	@SettleFlagDate datetime,
	@TJobStatusID nvarchar(10),
	@BranchID nvarchar(10),
	@Principal nvarchar(10),
	@Creator nvarchar(10),
	@CreateTime datetime,
	@Memo nvarchar(128)
AS
UPDATE TJob SET
	TJobModeID = @TJobModeID,
	TJobTypeID = @TJobTypeID,
	TTruckSourceID = @TTruckSourceID,
	CustomerID = @CustomerID,
	CustomerPIC = @CustomerPIC,
	CustomerTEL = @CustomerTEL,
	CustomerFAX = @CustomerFAX,
	CustomerMobile = @CustomerMobile,
	GoodsName = @GoodsName,
	BLNo = @BLNo,
	TTransitTypeID = @TTransitTypeID,
	PickupStackID1 = @PickupStackID1,
	DeliveryStackID1 = @DeliveryStackID1,
	TRegion1 = @TRegion1,
	Address1 = @Address1,
	ContainerNumber1 = @ContainerNumber1,
	SealNumber1 = @SealNumber1,
	PickupStackID2 = @PickupStackID2,
	DeliveryStackID2 = @DeliveryStackID2,
	TRegion2 = @TRegion2,
	Address2 = @Address2,
	ContainerNumber2 = @ContainerNumber2,
	SealNumber2 = @SealNumber2,
	DispatchTime = @DispatchTime,
	TTruckID = @TTruckID,
	DriverID = @DriverID,
	DispatchFileMemo = @DispatchFileMemo,
	SettleFlagDate = @SettleFlagDate,
	TJobStatusID = @TJobStatusID,
	BranchID = @BranchID,
	Principal = @Principal,
	Creator = @Creator,
	CreateTime = @CreateTime,
	Memo = @Memo
WHERE TJobID = @TJobID;
GO

CREATE PROCEDURE DeleteTJob
	@TJobID nvarchar(20)
AS
DELETE FROM TJob WHERE TJobID = @TJobID;
GO

-- TJobBalance

CREATE PROCEDURE GetTJobBalanceByCondition
	@Condition nvarchar(0)
AS
EXEC('SELECT * FROM TJobBalance WHERE ' + @Condition);
GO

CREATE PROCEDURE GetTJobBalanceByTJobBalanceID
	@TJobBalanceID nvarchar(20)
AS
SELECT * FROM TJobBalance WHERE TJobBalanceID = @TJobBalanceID;
GO

CREATE PROCEDURE InsertTJobBalance
	@TJobBalanceID nvarchar(10),
	@TJobID nvarchar(20),
	@BalanceDirectionID nvarchar(10),
	@CoagentID nvarchar(10),
	@TFeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@AccountID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime datetime,
	@UpdateID nvarchar(10),
	@UpdateTime datetime,
	@BalanceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO TJobBalance (
	TJobBalanceID, TJobID, BalanceDirectionID, CoagentID, TFeeTypeID, MoneyTypeID, Amount,
	AccountID, BranchID, CreateID, CreateTime, UpdateID, UpdateTime, BalanceStatusID, Memo)
VALUES (
	@TJobBalanceID, @TJobID, @BalanceDirectionID, @CoagentID, @TFeeTypeID, @MoneyTypeID, @Amount,
	@AccountID, @BranchID, @CreateID, @CreateTime, @UpdateID, @UpdateTime, @BalanceStatusID, @Memo);
GO

CREATE PROCEDURE UpdateTJobBalance
	@TJobBalanceID nvarchar(10),
	@TJobID nvarchar(20),
	@BalanceDirectionID nvarchar(10),
	@CoagentID nvarchar(10),
	@TFeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@Amount decimal(18, 4),
	@AccountID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateID nvarchar(10),
	@CreateTime datetime,
	@UpdateID nvarchar(10),
	@UpdateTime datetime,
	@BalanceStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE TJobBalance SET
	TJobID = @TJobID,
	BalanceDirectionID = @BalanceDirectionID,
	CoagentID = @CoagentID,
	TFeeTypeID = @TFeeTypeID,
	MoneyTypeID = @MoneyTypeID,
	Amount = @Amount,
	AccountID = @AccountID,
	BranchID = @BranchID,
	CreateID = @CreateID,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	BalanceStatusID = @BalanceStatusID,
	Memo = @Memo
WHERE TJobBalanceID = @TJobBalanceID;
GO

CREATE PROCEDURE DeleteTJobBalance
	@TJobBalanceID nvarchar(20)
AS
DELETE FROM TJobBalance WHERE TJobBalanceID = @TJobBalanceID;
GO

-- TTruck

CREATE PROCEDURE GetTTruckByCondition
	@Condition varchar(2048)
AS
EXEC('SELECT * FROM TTruck WHERE ' + @Condition);
GO

CREATE PROCEDURE GetTTruckByTTruckID
	@TTruckID varchar(20)
AS
SELECT * FROM TTruck WHERE TTruckID = @TTruckID;
GO

CREATE PROCEDURE InsertTTruck
	@TTruckID varchar(10),
	@TTruckNumber varchar(30),
	@EngineNumber varchar(30),
	@TTruckDec varchar(60),
	@DefaultDriverID varchar(10),
	@CreateTime datetime,
	@Creator varchar(10),
	@BranchID varchar(10),
	@TTruckStatusID varchar(10),
	@Memo varchar(128)
AS
INSERT INTO TTruck (
	TTruckID, TTruckNumber, EngineNumber, TTruckDec, DefaultDriverID, CreateTime, Creator, BranchID,
	TTruckStatusID, Memo)
VALUES (
	@TTruckID, @TTruckNumber, @EngineNumber, @TTruckDec, @DefaultDriverID, @CreateTime, @Creator,
	@BranchID, @TTruckStatusID, @Memo);
GO

CREATE PROCEDURE UpdateTTruck
	@TTruckID varchar(10),
	@TTruckNumber varchar(30),
	@EngineNumber varchar(30),
	@TTruckDec varchar(60),
	@DefaultDriverID varchar(10),
	@CreateTime datetime,
	@Creator varchar(10),
	@BranchID varchar(10),
	@TTruckStatusID varchar(10),
	@Memo varchar(128)
AS
UPDATE TTruck SET
	TTruckNumber = @TTruckNumber,
	EngineNumber = @EngineNumber,
	TTruckDec = @TTruckDec,
	DefaultDriverID = @DefaultDriverID,
	CreateTime = @CreateTime,
	Creator = @Creator,
	BranchID = @BranchID,
	TTruckStatusID = @TTruckStatusID,
	Memo = @Memo
WHERE TTruckID = @TTruckID;
GO

CREATE PROCEDURE DeleteTTruck
	@TTruckID varchar(20)
AS
DELETE FROM TTruck WHERE TTruckID = @TTruckID;
GO

-- TTruckSource

CREATE PROCEDURE GetTTruckSourceByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM TTruckSource WHERE ' + @Condition);
GO

CREATE PROCEDURE GetTTruckSourceByTTruckSourceID
	@TTruckSourceID nvarchar(20)
AS
SELECT * FROM TTruckSource WHERE TTruckSourceID = @TTruckSourceID;
GO

CREATE PROCEDURE InsertTTruckSource
	@TTruckSourceID nvarchar(10),
	@TJobModeID nvarchar(10),
	@TJobTypeID nvarchar(10),
	@BookingTime datetime,
	@CustomerID nvarchar(10),
	@CustomerPIC nvarchar(30),
	@CustomerTEL nvarchar(30),
	@CustomerFAX nvarchar(30),
	@CustomerMobile nvarchar(30),
	@BLNo nvarchar(30),
	@GoodsName nvarchar(50),
	@Container20Number int,
	@Container40Number int,
	@PickupStackID nvarchar(10),
	@DeliveryStackID nvarchar(10),
	@TRegionID nvarchar(10),
	@Address nvarchar(60),
	@TTruckSourceStatusID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateTime datetime,
	@Creator nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO TTruckSource (
	TTruckSourceID, TJobModeID, TJobTypeID, BookingTime, CustomerID, CustomerPIC, CustomerTEL,
	CustomerFAX, CustomerMobile, BLNo, GoodsName, Container20Number, Container40Number,
	PickupStackID, DeliveryStackID, TRegionID, Address, TTruckSourceStatusID, BranchID, CreateTime,
	Creator, Memo)
VALUES (
	@TTruckSourceID, @TJobModeID, @TJobTypeID, @BookingTime, @CustomerID, @CustomerPIC,
	@CustomerTEL, @CustomerFAX, @CustomerMobile, @BLNo, @GoodsName, @Container20Number,
	@Container40Number, @PickupStackID, @DeliveryStackID, @TRegionID, @Address,
	@TTruckSourceStatusID, @BranchID, @CreateTime, @Creator, @Memo);
GO

CREATE PROCEDURE UpdateTTruckSource
	@TTruckSourceID nvarchar(10),
	@TJobModeID nvarchar(10),
	@TJobTypeID nvarchar(10),
	@BookingTime datetime,
	@CustomerID nvarchar(10),
	@CustomerPIC nvarchar(30),
	@CustomerTEL nvarchar(30),
	@CustomerFAX nvarchar(30),
	@CustomerMobile nvarchar(30),
	@BLNo nvarchar(30),
	@GoodsName nvarchar(50),
	@Container20Number int,
	@Container40Number int,
	@PickupStackID nvarchar(10),
	@DeliveryStackID nvarchar(10),
	@TRegionID nvarchar(10),
	@Address nvarchar(60),
	@TTruckSourceStatusID nvarchar(10),
	@BranchID nvarchar(10),
	@CreateTime datetime,
	@Creator nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE TTruckSource SET
	TJobModeID = @TJobModeID,
	TJobTypeID = @TJobTypeID,
	BookingTime = @BookingTime,
	CustomerID = @CustomerID,
	CustomerPIC = @CustomerPIC,
	CustomerTEL = @CustomerTEL,
	CustomerFAX = @CustomerFAX,
	CustomerMobile = @CustomerMobile,
	BLNo = @BLNo,
	GoodsName = @GoodsName,
	Container20Number = @Container20Number,
	Container40Number = @Container40Number,
	PickupStackID = @PickupStackID,
	DeliveryStackID = @DeliveryStackID,
	TRegionID = @TRegionID,
	Address = @Address,
	TTruckSourceStatusID = @TTruckSourceStatusID,
	BranchID = @BranchID,
	CreateTime = @CreateTime,
	Creator = @Creator,
	Memo = @Memo
WHERE TTruckSourceID = @TTruckSourceID;
GO

CREATE PROCEDURE DeleteTTruckSource
	@TTruckSourceID nvarchar(20)
AS
DELETE FROM TTruckSource WHERE TTruckSourceID = @TTruckSourceID;
GO

-- VAccount

CREATE PROCEDURE GetVAccountByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM VAccount WHERE ' + @Condition);
GO

-- VJobBalance

CREATE PROCEDURE GetVJobBalanceByCondition
	@Condition nvarchar(256)
AS
EXEC('SELECT * FROM VJobBalance WHERE ' + @Condition);
GO

-- VOrderGoods

CREATE PROCEDURE GetVOrderGoodsByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM VOrderGoods WHERE ' + @Condition);
GO

-- VoucherKIS

CREATE PROCEDURE GetVoucherKISByCondition
	@Condition nvarchar(256)
AS
EXEC('SELECT * FROM VoucherKIS WHERE ' + @Condition);
GO

CREATE PROCEDURE InsertVoucherKIS
	@FDATE datetime,
	@FPERIOD smallint,
	@FGROUP nvarchar(4),
	@FNUM smallint,
	@FENTRYID smallint,
	@FEXP nvarchar(60),
	@FACCTID nvarchar(15),
	@FCLSNAME1 nvarchar(20),
	@FOBJID1 nvarchar(20),
	@FOBJNAME1 nvarchar(40),
	@FCLSNAME2 nvarchar(20),
	@FOBJID2 nvarchar(20),
	@FOBJNAME2 nvarchar(40),
	@FCLSNAME3 nvarchar(20),
	@FOBJID3 nvarchar(20),
	@FOBJNAME3 nvarchar(40),
	@FCLSNAME4 nvarchar(20),
	@FOBJID4 nvarchar(20),
	@FOBJNAME4 nvarchar(40),
	@FTRANSID nvarchar(20),
	@FCYID nvarchar(3),
	@FEXCHRATE float,
	@FDC nvarchar(1),
	@FFCYAMT float,
	@FQTY float,
	@FPRICE float,
	@FDEBIT float,
	@FCREDIT float,
	@FSETTLCODE nvarchar(8),
	@FSETTLENO nvarchar(8),
	@FPREPARE nvarchar(20),
	@FPAY nvarchar(8),
	@FCASH nvarchar(8),
	@FPOSTER nvarchar(20),
	@FCHECKER nvarchar(20),
	@FATTCHMENT float,
	@FPOSTED bit,
	@FMODULE nvarchar(4),
	@FDELETED bit,
	@FSERIALNO float
AS
INSERT INTO VoucherKIS (
	FDate, FPeriod, FGroup, FNum, FEntryID, FExp, FAcctID, FClsName1, FObjID1, FObjName1, FClsName2,
	FObjID2, FObjName2, FClsName3, FObjID3, FObjName3, FClsName4, FObjID4, FObjName4, FTransID,
	FCyID, FExchRate, FDC, FFCyAmt, FQty, FPrice, FDebit, FCredit, FSettlcode, FSettleno, FPrepare,
	FPay, FCash, FPoster, FChecker, FAttchment, FPosted, FModule, FDeleted, FSerialNo)
VALUES (
	@FDATE, @FPERIOD, @FGROUP, @FNUM, @FENTRYID, @FEXP, @FACCTID, @FCLSNAME1, @FOBJID1, @FOBJNAME1,
	@FCLSNAME2, @FOBJID2, @FOBJNAME2, @FCLSNAME3, @FOBJID3, @FOBJNAME3, @FCLSNAME4, @FOBJID4,
	@FOBJNAME4, @FTRANSID, @FCYID, @FEXCHRATE, @FDC, @FFCYAMT, @FQTY, @FPRICE, @FDEBIT, @FCREDIT,
	@FSETTLCODE, @FSETTLENO, @FPREPARE, @FPAY, @FCASH, @FPOSTER, @FCHECKER, @FATTCHMENT, @FPOSTED,
	@FMODULE, @FDELETED, @FSERIALNO);
GO

CREATE PROCEDURE UpdateVoucherKIS
	@FDATE datetime,
	@FPERIOD smallint,
	@FGROUP nvarchar(4),
	@FNUM smallint,
	@FENTRYID smallint,
	@FEXP nvarchar(60),
	@FACCTID nvarchar(15),
	@FCLSNAME1 nvarchar(20),
	@FOBJID1 nvarchar(20),
	@FOBJNAME1 nvarchar(40),
	@FCLSNAME2 nvarchar(20),
	@FOBJID2 nvarchar(20),
	@FOBJNAME2 nvarchar(40),
	@FCLSNAME3 nvarchar(20),
	@FOBJID3 nvarchar(20),
	@FOBJNAME3 nvarchar(40),
	@FCLSNAME4 nvarchar(20),
	@FOBJID4 nvarchar(20),
	@FOBJNAME4 nvarchar(40),
	@FTRANSID nvarchar(20),
	@FCYID nvarchar(3),
	@FEXCHRATE float,
	@FDC nvarchar(1),
	@FFCYAMT float,
	@FQTY float,
	@FPRICE float,
	@FDEBIT float,
	@FCREDIT float,
	@FSETTLCODE nvarchar(8),
	@FSETTLENO nvarchar(8),
	@FPREPARE nvarchar(20),
	@FPAY nvarchar(8),
	@FCASH nvarchar(8),
	@FPOSTER nvarchar(20),
	@FCHECKER nvarchar(20),
	@FATTCHMENT float,
	@FPOSTED bit,
	@FMODULE nvarchar(4),
	@FDELETED bit,
	@FSERIALNO float
AS
UPDATE VoucherKIS SET
	FDate = @FDATE,
	FExp = @FEXP,
	FAcctID = @FACCTID,
	FClsName1 = @FCLSNAME1,
	FObjID1 = @FOBJID1,
	FObjName1 = @FOBJNAME1,
	FClsName2 = @FCLSNAME2,
	FObjID2 = @FOBJID2,
	FObjName2 = @FOBJNAME2,
	FClsName3 = @FCLSNAME3,
	FObjID3 = @FOBJID3,
	FObjName3 = @FOBJNAME3,
	FClsName4 = @FCLSNAME4,
	FObjID4 = @FOBJID4,
	FObjName4 = @FOBJNAME4,
	FTransID = @FTRANSID,
	FCyID = @FCYID,
	FExchRate = @FEXCHRATE,
	FDC = @FDC,
	FFCyAmt = @FFCYAMT,
	FQty = @FQTY,
	FPrice = @FPRICE,
	FDebit = @FDEBIT,
	FCredit = @FCREDIT,
	FSettlcode = @FSETTLCODE,
	FSettleno = @FSETTLENO,
	FPrepare = @FPREPARE,
	FPay = @FPAY,
	FCash = @FCASH,
	FPoster = @FPOSTER,
	FChecker = @FCHECKER,
	FAttchment = @FATTCHMENT,
	FPosted = @FPOSTED,
	FModule = @FMODULE,
	FDeleted = @FDELETED,
	FSerialNo = @FSERIALNO
WHERE FPeriod = @FPERIOD AND FGroup = @FGROUP AND FNum = @FNUM AND FEntryID = @FENTRYID;
GO

-- VSClue

CREATE PROCEDURE GetVSClueByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM VSClue WHERE ' + @Condition);
GO

-- VSCustomer

CREATE PROCEDURE GetVSCustomerByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM VSCustomer WHERE ' + @Condition);
GO

-- VSOpportunity

CREATE PROCEDURE GetVSOpportunityByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM VSOpportunity WHERE ' + @Condition);
GO

-- VSRO

CREATE PROCEDURE GetVSROByCondition
	@Condition varchar(2048)
AS
EXEC('SELECT * FROM VSRO WHERE ' + @Condition);
GO

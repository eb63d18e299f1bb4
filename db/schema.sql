-- SAFTLibrary's database: every schema and table that a query in src/ reads, one VARCHAR column
-- for each String property of the class its rows map into, plus the columns its WHERE names.
-- Written for SQL Server's names; loads as it is into the stand-in, MariaDB in MSSQL mode, where
-- a schema is a database (see stubs/start-db.sh). It drops what it creates, so it can be loaded again.

DROP SCHEMA IF EXISTS Clientes;
CREATE SCHEMA Clientes;

CREATE TABLE Clientes.BillingAddress (
    PrimaryKey VARCHAR(255),
    BuildingNumber VARCHAR(255),
    StreetName VARCHAR(255),
    AddressDetail VARCHAR(255),
    City VARCHAR(255),
    PostalCode VARCHAR(255),
    Province VARCHAR(255),
    Country VARCHAR(255),
    FK_Customer VARCHAR(255)
);

CREATE TABLE Clientes.Customer (
    PrimaryKey VARCHAR(255),
    CustomerID VARCHAR(255),
    AccountID VARCHAR(255),
    CustomerTaxID VARCHAR(255),
    CompanyName VARCHAR(255),
    Contact VARCHAR(255),
    Telephone VARCHAR(255),
    Fax VARCHAR(255),
    Email VARCHAR(255),
    Website VARCHAR(255),
    SelfBillingIndicator VARCHAR(255)
);

CREATE TABLE Clientes.ShipToAddress (
    PrimaryKey VARCHAR(255),
    BuildingNumber VARCHAR(255),
    StreetName VARCHAR(255),
    AddressDetail VARCHAR(255),
    City VARCHAR(255),
    PostalCode VARCHAR(255),
    Province VARCHAR(255),
    Country VARCHAR(255),
    FK_Customer VARCHAR(255)
);

DROP SCHEMA IF EXISTS CodigodeContas;
CREATE SCHEMA CodigodeContas;

CREATE TABLE CodigodeContas.Account (
    PrimaryKey VARCHAR(255),
    AccountID VARCHAR(255),
    AccountDescription VARCHAR(255),
    OpeningDebitBalance VARCHAR(255),
    OpeningCreditBalance VARCHAR(255),
    ClosingDebitBalance VARCHAR(255),
    ClosingCreditBalance VARCHAR(255),
    GroupingCategory VARCHAR(255),
    GroupingCode VARCHAR(255),
    FK_GeneralLedgerAccounts VARCHAR(255)
);

CREATE TABLE CodigodeContas.GeneralLedgerAccounts (
    PrimaryKey VARCHAR(255)
);

DROP SCHEMA IF EXISTS DocumentosComerciaisFornecedores;
CREATE SCHEMA DocumentosComerciaisFornecedores;

CREATE TABLE DocumentosComerciaisFornecedores.Currency (
    PrimaryKey VARCHAR(255),
    CurrencyCode VARCHAR(255),
    CurrencyAmount VARCHAR(255),
    FK_DocumentTotals VARCHAR(255)
);

CREATE TABLE DocumentosComerciaisFornecedores.DocumentTotals (
    PrimaryKey VARCHAR(255),
    InputTax VARCHAR(255),
    TaxBase VARCHAR(255),
    GrossTotal VARCHAR(255),
    DeductibleTax VARCHAR(255),
    DeductiblePercentage VARCHAR(255),
    FK_Invoice VARCHAR(255)
);

CREATE TABLE DocumentosComerciaisFornecedores.Invoice (
    PrimaryKey VARCHAR(255),
    InvoiceDate VARCHAR(255),
    Period VARCHAR(255),
    InvoiceType VARCHAR(255),
    SourceID VARCHAR(255),
    SupplierID VARCHAR(255),
    InvoiceNo VARCHAR(255),
    FK_Invoices VARCHAR(255)
);

CREATE TABLE DocumentosComerciaisFornecedores.Invoices (
    PrimaryKey VARCHAR(255),
    NumberOfEntries VARCHAR(255),
    FK_SourceDocuments VARCHAR(255)
);

DROP SCHEMA IF EXISTS DocumentosdeConferenciadeEntrega;
CREATE SCHEMA DocumentosdeConferenciadeEntrega;

CREATE TABLE DocumentosdeConferenciadeEntrega.DocumentStatus (
    PrimaryKey VARCHAR(255),
    InvoiceStatus VARCHAR(255),
    InvoiceStatusDate VARCHAR(255),
    Reason VARCHAR(255),
    SourceID VARCHAR(255),
    SourceBilling VARCHAR(255),
    MovementStatus VARCHAR(255),
    MovementStatusDate VARCHAR(255),
    WorkStatus VARCHAR(255),
    WorkStatusDate VARCHAR(255),
    PaymentStatus VARCHAR(255),
    PaymentStatusDate VARCHAR(255),
    SourcePayment VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255),
    FK_StockMovement VARCHAR(255),
    FK_WorkDocument VARCHAR(255)
);

CREATE TABLE DocumentosdeConferenciadeEntrega.DocumentTotals (
    PrimaryKey VARCHAR(255),
    TaxPayable VARCHAR(255),
    NetTotal VARCHAR(255),
    GrossTotal VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255),
    FK_StockMovement VARCHAR(255),
    FK_WorkDocument VARCHAR(255)
);

CREATE TABLE DocumentosdeConferenciadeEntrega.Line (
    PrimaryKey VARCHAR(255),
    LineNumber VARCHAR(255),
    ProductCode VARCHAR(255),
    ProductDescription VARCHAR(255),
    Quantity VARCHAR(255),
    UnitOfMeasure VARCHAR(255),
    UnitPrice VARCHAR(255),
    TaxBase VARCHAR(255),
    TaxPointDate VARCHAR(255),
    Description VARCHAR(255),
    DebitAmount VARCHAR(255),
    CreditAmount VARCHAR(255),
    TaxExemptionReason VARCHAR(255),
    TaxExemptionCode VARCHAR(255),
    SettlementAmount VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255),
    FK_StockMovement VARCHAR(255),
    FK_WorkDocument VARCHAR(255)
);

CREATE TABLE DocumentosdeConferenciadeEntrega.WorkDocument (
    PrimaryKey VARCHAR(255),
    DocumentNumber VARCHAR(255),
    Hash VARCHAR(255),
    HashControl VARCHAR(255),
    Period VARCHAR(255),
    WorkDate VARCHAR(255),
    WorkType VARCHAR(255),
    SourceID VARCHAR(255),
    EACCode VARCHAR(255),
    SystemEntryDate VARCHAR(255),
    TransactionID VARCHAR(255),
    CustomerID VARCHAR(255),
    FK_WorkingDocuments VARCHAR(255)
);

CREATE TABLE DocumentosdeConferenciadeEntrega.WorkingDocuments (
    PrimaryKey VARCHAR(255),
    NumberOfEntries VARCHAR(255),
    TotalDebit VARCHAR(255),
    TotalCredit VARCHAR(255),
    FK_SourceDocuments VARCHAR(255)
);

DROP SCHEMA IF EXISTS DocumentosdeMovimentaçãodeMercadorias;
CREATE SCHEMA DocumentosdeMovimentaçãodeMercadorias;

CREATE TABLE DocumentosdeMovimentaçãodeMercadorias.Address (
    PrimaryKey VARCHAR(255),
    BuildingNumber VARCHAR(255),
    StreetName VARCHAR(255),
    AddressDetail VARCHAR(255),
    City VARCHAR(255),
    PostalCode VARCHAR(255),
    Province VARCHAR(255),
    Country VARCHAR(255),
    FK_ShipFrom VARCHAR(255),
    FK_ShipTo VARCHAR(255)
);

CREATE TABLE DocumentosdeMovimentaçãodeMercadorias.Currency (
    PrimaryKey VARCHAR(255),
    CurrencyCode VARCHAR(255),
    CurrencyAmount VARCHAR(255),
    ExchangeRate VARCHAR(255),
    FK_DocumentTotals VARCHAR(255)
);

CREATE TABLE DocumentosdeMovimentaçãodeMercadorias.CustomsInformation (
    PrimaryKey VARCHAR(255),
    ARCNo VARCHAR(255),
    IECAmount VARCHAR(255),
    FK_Line VARCHAR(255)
);

CREATE TABLE DocumentosdeMovimentaçãodeMercadorias.DocumentStatus (
    PrimaryKey VARCHAR(255),
    InvoiceStatus VARCHAR(255),
    InvoiceStatusDate VARCHAR(255),
    Reason VARCHAR(255),
    SourceID VARCHAR(255),
    SourceBilling VARCHAR(255),
    MovementStatus VARCHAR(255),
    MovementStatusDate VARCHAR(255),
    WorkStatus VARCHAR(255),
    WorkStatusDate VARCHAR(255),
    PaymentStatus VARCHAR(255),
    PaymentStatusDate VARCHAR(255),
    SourcePayment VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255),
    FK_StockMovement VARCHAR(255),
    FK_WorkDocument VARCHAR(255)
);

CREATE TABLE DocumentosdeMovimentaçãodeMercadorias.DocumentTotals (
    PrimaryKey VARCHAR(255),
    TaxPayable VARCHAR(255),
    NetTotal VARCHAR(255),
    GrossTotal VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255),
    FK_StockMovement VARCHAR(255),
    FK_WorkDocument VARCHAR(255)
);

CREATE TABLE DocumentosdeMovimentaçãodeMercadorias.Line (
    PrimaryKey VARCHAR(255),
    LineNumber VARCHAR(255),
    ProductCode VARCHAR(255),
    ProductDescription VARCHAR(255),
    Quantity VARCHAR(255),
    UnitOfMeasure VARCHAR(255),
    UnitPrice VARCHAR(255),
    Description VARCHAR(255),
    DebitAmount VARCHAR(255),
    CreditAmount VARCHAR(255),
    TaxExemptionReason VARCHAR(255),
    TaxExemptionCode VARCHAR(255),
    SettlementAmount VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255),
    FK_StockMovement VARCHAR(255),
    FK_WorkDocument VARCHAR(255)
);

CREATE TABLE DocumentosdeMovimentaçãodeMercadorias.MovementOfGoods (
    PrimaryKey VARCHAR(255),
    NumberOfMovementLines VARCHAR(255),
    TotalQuantityIssued VARCHAR(255),
    FK_SourceDocuments VARCHAR(255)
);

CREATE TABLE DocumentosdeMovimentaçãodeMercadorias.OrderReferences (
    PrimaryKey VARCHAR(255),
    OriginatingON VARCHAR(255),
    OrderDate VARCHAR(255),
    FK_Line VARCHAR(255)
);

CREATE TABLE DocumentosdeMovimentaçãodeMercadorias.ProductSerialNumber (
    PrimaryKey VARCHAR(255),
    SerialNumber VARCHAR(255),
    FK_Line VARCHAR(255)
);

CREATE TABLE DocumentosdeMovimentaçãodeMercadorias.ShipFrom (
    PrimaryKey VARCHAR(255),
    DeliveryID VARCHAR(255),
    DeliveryDate VARCHAR(255),
    WarehouseID VARCHAR(255),
    LocationID VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_StockMovement VARCHAR(255)
);

CREATE TABLE DocumentosdeMovimentaçãodeMercadorias.ShipTo (
    PrimaryKey VARCHAR(255),
    DeliveryID VARCHAR(255),
    DeliveryDate VARCHAR(255),
    WarehouseID VARCHAR(255),
    LocationID VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_StockMovement VARCHAR(255)
);

CREATE TABLE DocumentosdeMovimentaçãodeMercadorias.StockMovement (
    PrimaryKey VARCHAR(255),
    DocumentNumber VARCHAR(255),
    Hash VARCHAR(255),
    HashControl VARCHAR(255),
    Period VARCHAR(255),
    MovementDate VARCHAR(255),
    MovementType VARCHAR(255),
    SystemEntryDate VARCHAR(255),
    TransactionID VARCHAR(255),
    CustomerID VARCHAR(255),
    SupplierID VARCHAR(255),
    SourceID VARCHAR(255),
    EACCode VARCHAR(255),
    MovementComments VARCHAR(255),
    MovementEndTime VARCHAR(255),
    MovementStartTime VARCHAR(255),
    AGTDocCodeID VARCHAR(255),
    FK_MovementOfGoods VARCHAR(255)
);

CREATE TABLE DocumentosdeMovimentaçãodeMercadorias.Tax (
    PrimaryKey VARCHAR(255),
    TaxType VARCHAR(255),
    TaxCountryRegion VARCHAR(255),
    TaxCode VARCHAR(255),
    TaxPercentage VARCHAR(255),
    FK_Line VARCHAR(255)
);

DROP SCHEMA IF EXISTS DocumentosdeRecibosEmitidos;
CREATE SCHEMA DocumentosdeRecibosEmitidos;

CREATE TABLE DocumentosdeRecibosEmitidos.Currency (
    PrimaryKey VARCHAR(255),
    CurrencyCode VARCHAR(255),
    CurrencyAmount VARCHAR(255),
    ExchangeRate VARCHAR(255),
    FK_DocumentTotals VARCHAR(255)
);

CREATE TABLE DocumentosdeRecibosEmitidos.DocumentStatus (
    PrimaryKey VARCHAR(255),
    InvoiceStatus VARCHAR(255),
    InvoiceStatusDate VARCHAR(255),
    Reason VARCHAR(255),
    SourceID VARCHAR(255),
    SourceBilling VARCHAR(255),
    MovementStatus VARCHAR(255),
    MovementStatusDate VARCHAR(255),
    WorkStatus VARCHAR(255),
    WorkStatusDate VARCHAR(255),
    PaymentStatus VARCHAR(255),
    PaymentStatusDate VARCHAR(255),
    SourcePayment VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255),
    FK_StockMovement VARCHAR(255),
    FK_WorkDocument VARCHAR(255)
);

CREATE TABLE DocumentosdeRecibosEmitidos.DocumentTotals (
    PrimaryKey VARCHAR(255),
    TaxPayable VARCHAR(255),
    NetTotal VARCHAR(255),
    GrossTotal VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255),
    FK_StockMovement VARCHAR(255),
    FK_WorkDocument VARCHAR(255)
);

CREATE TABLE DocumentosdeRecibosEmitidos.Line (
    PrimaryKey VARCHAR(255),
    LineNumber VARCHAR(255),
    ProductCode VARCHAR(255),
    ProductDescription VARCHAR(255),
    Quantity VARCHAR(255),
    UnitOfMeasure VARCHAR(255),
    UnitPrice VARCHAR(255),
    Description VARCHAR(255),
    DebitAmount VARCHAR(255),
    CreditAmount VARCHAR(255),
    TaxExemptionReason VARCHAR(255),
    TaxExemptionCode VARCHAR(255),
    SettlementAmount VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255),
    FK_StockMovement VARCHAR(255),
    FK_WorkDocument VARCHAR(255)
);

CREATE TABLE DocumentosdeRecibosEmitidos.Payment (
    PrimaryKey VARCHAR(255),
    PaymentRefNo VARCHAR(255),
    Period VARCHAR(255),
    TransactionID VARCHAR(255),
    TransactionDate VARCHAR(255),
    PaymentType VARCHAR(255),
    Description VARCHAR(255),
    SystemID VARCHAR(255),
    SourceID VARCHAR(255),
    SystemEntryDate VARCHAR(255),
    CustomerID VARCHAR(255),
    FK_Payments VARCHAR(255),
    FK_DocumentTotals VARCHAR(255)
);

CREATE TABLE DocumentosdeRecibosEmitidos.PaymentMethod (
    PrimaryKey VARCHAR(255),
    PaymentMechanism VARCHAR(255),
    PaymentAmount VARCHAR(255),
    PaymentDate VARCHAR(255),
    FK_Payment VARCHAR(255)
);

CREATE TABLE DocumentosdeRecibosEmitidos.Payments (
    PrimaryKey VARCHAR(255),
    NumberOfEntries VARCHAR(255),
    TotalDebit VARCHAR(255),
    TotalCredit VARCHAR(255),
    FK_SourceDocuments VARCHAR(255)
);

CREATE TABLE DocumentosdeRecibosEmitidos.Settlement (
    PrimaryKey VARCHAR(255),
    SettlementDiscount VARCHAR(255),
    SettlementAmount VARCHAR(255),
    SettlementDate VARCHAR(255),
    PaymentTerms VARCHAR(255),
    FK_DocumentTotals VARCHAR(255)
);

CREATE TABLE DocumentosdeRecibosEmitidos.SourceDocumentID (
    PrimaryKey VARCHAR(255),
    OriginatingON VARCHAR(255),
    InvoiceDate VARCHAR(255),
    Description VARCHAR(255),
    FK_Line VARCHAR(255)
);

CREATE TABLE DocumentosdeRecibosEmitidos.Tax (
    PrimaryKey VARCHAR(255),
    TaxType VARCHAR(255),
    TaxCountryRegion VARCHAR(255),
    TaxCode VARCHAR(255),
    TaxPercentage VARCHAR(255),
    TaxAmount VARCHAR(255),
    FK_Line VARCHAR(255)
);

CREATE TABLE DocumentosdeRecibosEmitidos.WithholdingTax (
    PrimaryKey VARCHAR(255),
    WithholdingTaxType VARCHAR(255),
    WithholdingTaxDescription VARCHAR(255),
    WithholdingTaxAmount VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255)
);

DROP SCHEMA IF EXISTS DocumentosdeVenda;
CREATE SCHEMA DocumentosdeVenda;

CREATE TABLE DocumentosdeVenda.Address (
    PrimaryKey VARCHAR(255),
    BuildingNumber VARCHAR(255),
    StreetName VARCHAR(255),
    AddressDetail VARCHAR(255),
    City VARCHAR(255),
    PostalCode VARCHAR(255),
    Province VARCHAR(255),
    Country VARCHAR(255),
    FK_ShipFrom VARCHAR(255),
    FK_ShipTo VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.Currency (
    PrimaryKey VARCHAR(255),
    CurrencyCode VARCHAR(255),
    CurrencyAmount VARCHAR(255),
    ExchangeRate VARCHAR(255),
    FK_DocumentTotals VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.CustomsInformation (
    PrimaryKey VARCHAR(255),
    ARCNo VARCHAR(255),
    IECAmount VARCHAR(255),
    FK_Line VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.DocumentStatus (
    PrimaryKey VARCHAR(255),
    InvoiceStatus VARCHAR(255),
    InvoiceStatusDate VARCHAR(255),
    Reason VARCHAR(255),
    SourceID VARCHAR(255),
    SourceBilling VARCHAR(255),
    MovementStatus VARCHAR(255),
    MovementStatusDate VARCHAR(255),
    WorkStatus VARCHAR(255),
    WorkStatusDate VARCHAR(255),
    PaymentStatus VARCHAR(255),
    PaymentStatusDate VARCHAR(255),
    SourcePayment VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255),
    FK_StockMovement VARCHAR(255),
    FK_WorkDocument VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.DocumentTotals (
    PrimaryKey VARCHAR(255),
    TaxPayable VARCHAR(255),
    NetTotal VARCHAR(255),
    GrossTotal VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255),
    FK_StockMovement VARCHAR(255),
    FK_WorkDocument VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.Invoice (
    PrimaryKey VARCHAR(255),
    InvoiceNo VARCHAR(255),
    Hash VARCHAR(255),
    HashControl VARCHAR(255),
    Period VARCHAR(255),
    InvoiceDate VARCHAR(255),
    InvoiceType VARCHAR(255),
    SourceID VARCHAR(255),
    EACCode VARCHAR(255),
    SystemEntryDate VARCHAR(255),
    TransactionID VARCHAR(255),
    CustomerID VARCHAR(255),
    MovementEndTime VARCHAR(255),
    MovementStartTime VARCHAR(255),
    FK_SalesInvoices VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.Line (
    PrimaryKey VARCHAR(255),
    LineNumber VARCHAR(255),
    ProductCode VARCHAR(255),
    ProductDescription VARCHAR(255),
    Quantity VARCHAR(255),
    UnitOfMeasure VARCHAR(255),
    UnitPrice VARCHAR(255),
    TaxBase VARCHAR(255),
    TaxPointDate VARCHAR(255),
    Description VARCHAR(255),
    DebitAmount VARCHAR(255),
    CreditAmount VARCHAR(255),
    TaxExemptionReason VARCHAR(255),
    TaxExemptionCode VARCHAR(255),
    SettlementAmount VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255),
    FK_StockMovement VARCHAR(255),
    FK_WorkDocument VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.OrderReferences (
    PrimaryKey VARCHAR(255),
    OriginatingON VARCHAR(255),
    OrderDate VARCHAR(255),
    FK_Line VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.Payment (
    PrimaryKey VARCHAR(255),
    PaymentMechanism VARCHAR(255),
    PaymentAmount VARCHAR(255),
    PaymentDate VARCHAR(255),
    PaymentRefNo VARCHAR(255),
    Period VARCHAR(255),
    TransactionID VARCHAR(255),
    TransactionDate VARCHAR(255),
    PaymentType VARCHAR(255),
    Description VARCHAR(255),
    SystemID VARCHAR(255),
    SourceID VARCHAR(255),
    SystemEntryDate VARCHAR(255),
    CustomerID VARCHAR(255),
    FK_DocumentTotals VARCHAR(255),
    FK_Payments VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.ProductSerialNumber (
    PrimaryKey VARCHAR(255),
    SerialNumber VARCHAR(255),
    FK_Line VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.SalesInvoices (
    PrimaryKey VARCHAR(255),
    NumberOfEntries VARCHAR(255),
    TotalDebit VARCHAR(255),
    TotalCredit VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.Settlement (
    PrimaryKey VARCHAR(255),
    SettlementDiscount VARCHAR(255),
    SettlementAmount VARCHAR(255),
    SettlementDate VARCHAR(255),
    PaymentTerms VARCHAR(255),
    FK_DocumentTotals VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.ShipFrom (
    PrimaryKey VARCHAR(255),
    DeliveryID VARCHAR(255),
    DeliveryDate VARCHAR(255),
    WarehouseID VARCHAR(255),
    LocationID VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_StockMovement VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.ShipTo (
    PrimaryKey VARCHAR(255),
    DeliveryID VARCHAR(255),
    DeliveryDate VARCHAR(255),
    WarehouseID VARCHAR(255),
    LocationID VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_StockMovement VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.SpecialRegimes (
    PrimaryKey VARCHAR(255),
    SelfBillingIndicator VARCHAR(255),
    CashVATSchemeIndicator VARCHAR(255),
    ThirdPartiesBillingIndicator VARCHAR(255),
    FK_Invoice VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.Tax (
    PrimaryKey VARCHAR(255),
    TaxType VARCHAR(255),
    TaxCountryRegion VARCHAR(255),
    TaxCode VARCHAR(255),
    TaxPercentage VARCHAR(255),
    TaxAmount VARCHAR(255),
    FK_Line VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.WithholdingTax (
    PrimaryKey VARCHAR(255),
    WithholdingTaxType VARCHAR(255),
    WithholdingTaxDescription VARCHAR(255),
    WithholdingTaxAmount VARCHAR(255),
    FK_Invoice VARCHAR(255),
    FK_Payment VARCHAR(255)
);

CREATE TABLE DocumentosdeVenda.[References] (
    PrimaryKey VARCHAR(255),
    Reference VARCHAR(255),
    Reason VARCHAR(255),
    FK_Line VARCHAR(255)
);

DROP SCHEMA IF EXISTS Fornecedores;
CREATE SCHEMA Fornecedores;

CREATE TABLE Fornecedores.BillingAddress (
    PrimaryKey VARCHAR(255),
    BuildingNumber VARCHAR(255),
    StreetName VARCHAR(255),
    AddressDetail VARCHAR(255),
    City VARCHAR(255),
    PostalCode VARCHAR(255),
    Province VARCHAR(255),
    Country VARCHAR(255),
    FK_Customer VARCHAR(255),
    FK_Supplier VARCHAR(255)
);

CREATE TABLE Fornecedores.ShipFromAddress (
    PrimaryKey VARCHAR(255),
    BuildingNumber VARCHAR(255),
    StreetName VARCHAR(255),
    AddressDetail VARCHAR(255),
    City VARCHAR(255),
    PostalCode VARCHAR(255),
    Province VARCHAR(255),
    Country VARCHAR(255),
    FK_Supplier VARCHAR(255)
);

CREATE TABLE Fornecedores.Supplier (
    PrimaryKey VARCHAR(255),
    SupplierID VARCHAR(255),
    AccountID VARCHAR(255),
    SupplierTaxID VARCHAR(255),
    CompanyName VARCHAR(255),
    Contact VARCHAR(255),
    Telephone VARCHAR(255),
    Fax VARCHAR(255),
    Email VARCHAR(255),
    Website VARCHAR(255),
    SelfBillingIndicator VARCHAR(255),
    FK_MasterFiles VARCHAR(255)
);

DROP SCHEMA IF EXISTS Impostos;
CREATE SCHEMA Impostos;

CREATE TABLE Impostos.TaxTable (
    PrimaryKey VARCHAR(255)
);

CREATE TABLE Impostos.TaxTableEntry (
    PrimaryKey VARCHAR(255),
    TaxType VARCHAR(255),
    TaxCountryRegion VARCHAR(255),
    TaxCode VARCHAR(255),
    Description VARCHAR(255),
    TaxExpirationDate VARCHAR(255),
    TaxPercentage VARCHAR(255),
    TaxAmount VARCHAR(255),
    FK_TaxTable VARCHAR(255)
);

DROP SCHEMA IF EXISTS MovimentosContabilisticos;
CREATE SCHEMA MovimentosContabilisticos;

CREATE TABLE MovimentosContabilisticos.CreditLine (
    PrimaryKey VARCHAR(255),
    RecordID VARCHAR(255),
    AccountID VARCHAR(255),
    SourceDocumentID VARCHAR(255),
    SystemEntryDate VARCHAR(255),
    Description VARCHAR(255),
    CreditAmount VARCHAR(255),
    FK_Lines VARCHAR(255)
);

CREATE TABLE MovimentosContabilisticos.DebitLine (
    PrimaryKey VARCHAR(255),
    RecordID VARCHAR(255),
    AccountID VARCHAR(255),
    SourceDocumentID VARCHAR(255),
    SystemEntryDate VARCHAR(255),
    Description VARCHAR(255),
    DebitAmount VARCHAR(255),
    FK_Lines VARCHAR(255)
);

CREATE TABLE MovimentosContabilisticos.GeneralLedgerEntries (
    PrimaryKey VARCHAR(255),
    NumberOfEntries VARCHAR(255),
    TotalDebit VARCHAR(255),
    TotalCredit VARCHAR(255)
);

CREATE TABLE MovimentosContabilisticos.Journal (
    PrimaryKey VARCHAR(255),
    JournalID VARCHAR(255),
    Description VARCHAR(255),
    FK_GeneralLedgerEntries VARCHAR(255)
);

CREATE TABLE MovimentosContabilisticos.Lines (
    PrimaryKey VARCHAR(255),
    FK_Transaction VARCHAR(255)
);

CREATE TABLE MovimentosContabilisticos.[Transaction] (
    PrimaryKey VARCHAR(255),
    TransactionID VARCHAR(255),
    Period VARCHAR(255),
    TransactionDate VARCHAR(255),
    SourceID VARCHAR(255),
    Description VARCHAR(255),
    DocArchivalNumber VARCHAR(255),
    TransactionType VARCHAR(255),
    GLPostingDate VARCHAR(255),
    CustomerID VARCHAR(255),
    SupplierID VARCHAR(255),
    FK_Journal VARCHAR(255)
);

DROP SCHEMA IF EXISTS ProdutosServicos;
CREATE SCHEMA ProdutosServicos;

CREATE TABLE ProdutosServicos.Product (
    PrimaryKey VARCHAR(255),
    ProductType VARCHAR(255),
    ProductCode VARCHAR(255),
    ProductGroup VARCHAR(255),
    ProductDescription VARCHAR(255),
    ProductNumberCode VARCHAR(255),
    CustomsDetails VARCHAR(255),
    UNNumber VARCHAR(255)
);

DROP SCHEMA IF EXISTS cabecalho;
CREATE SCHEMA cabecalho;

CREATE TABLE cabecalho.CompanyAddress (
    PrimaryKey VARCHAR(255),
    BuildingNumber VARCHAR(255),
    StreetName VARCHAR(255),
    AddressDetail VARCHAR(255),
    City VARCHAR(255),
    PostalCode VARCHAR(255),
    Province VARCHAR(255),
    Country VARCHAR(255),
    FK_Header VARCHAR(255)
);

CREATE TABLE cabecalho.Header (
    PrimaryKey VARCHAR(255),
    AuditFileVersion VARCHAR(255),
    CompanyID VARCHAR(255),
    TaxRegistrationNumber VARCHAR(255),
    TaxAccountingBasis VARCHAR(255),
    CompanyName VARCHAR(255),
    BusinessName VARCHAR(255),
    FiscalYear VARCHAR(255),
    StartDate VARCHAR(255),
    EndDate VARCHAR(255),
    CurrencyCode VARCHAR(255),
    DateCreated VARCHAR(255),
    TaxEntity VARCHAR(255),
    ProductCompanyTaxID VARCHAR(255),
    SoftwareValidationNumber VARCHAR(255),
    ProductID VARCHAR(255),
    ProductVersion VARCHAR(255),
    HeaderComment VARCHAR(255),
    Telephone VARCHAR(255),
    Fax VARCHAR(255),
    Email VARCHAR(255),
    Website VARCHAR(255),
    FK_AuditFile VARCHAR(255)
);

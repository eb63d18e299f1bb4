-- Seed data for the tests: one company's SAF-T (PT) records, two rows wherever the file repeats an element.
-- Loaded after db/schema.sql, so every run starts from the same rows.

INSERT INTO cabecalho.Header (PrimaryKey, AuditFileVersion, CompanyID, TaxRegistrationNumber, CompanyName, FiscalYear, CurrencyCode)
VALUES ('H1', '1.04_01', 'Lisboa 12345', '500000000', 'Empresa Exemplo Lda', '2026', 'EUR');
INSERT INTO cabecalho.CompanyAddress (PrimaryKey, StreetName, City, PostalCode, Country, FK_Header)
VALUES ('CA1', 'Rua Augusta', 'Lisboa', '1100-053', 'PT', 'H1');

INSERT INTO CodigodeContas.GeneralLedgerAccounts (PrimaryKey) VALUES ('GLA1');
INSERT INTO CodigodeContas.Account (PrimaryKey, AccountID, AccountDescription, GroupingCategory, GroupingCode, FK_GeneralLedgerAccounts)
VALUES ('AC1', '11', 'Caixa', 'GA', NULL, 'GLA1'), ('AC2', '12', 'Depositos a ordem', 'GM', '1', 'GLA1');

INSERT INTO Clientes.Customer (PrimaryKey, CustomerID, CustomerTaxID, CompanyName)
VALUES ('C1', 'CUST1', '123456789', 'Cliente Um'), ('C2', 'CUST2', '987654321', 'Cliente Dois');
INSERT INTO Clientes.BillingAddress (PrimaryKey, City, FK_Customer) VALUES ('CB1', 'Porto', 'C1'), ('CB2', 'Viseu', 'C2');
INSERT INTO Clientes.ShipToAddress (PrimaryKey, City, FK_Customer) VALUES ('CS1', 'Braga', 'C1'), ('CS2', 'Faro', 'C1');

INSERT INTO Fornecedores.Supplier (PrimaryKey, SupplierID, SupplierTaxID, CompanyName)
VALUES ('S1', 'SUP1', '501111111', 'Fornecedor Um'), ('S2', 'SUP2', '502222222', 'Fornecedor Dois');
INSERT INTO Fornecedores.BillingAddress (PrimaryKey, City, FK_Supplier) VALUES ('SB1', 'Coimbra', 'S1'), ('SB2', 'Leiria', 'S2');
INSERT INTO Fornecedores.ShipFromAddress (PrimaryKey, City, FK_Supplier) VALUES ('SF1', 'Aveiro', 'S1'), ('SF2', 'Evora', 'S1');

INSERT INTO ProdutosServicos.Product (PrimaryKey, ProductType, ProductCode, ProductDescription)
VALUES ('P1', 'P', 'PRD1', 'Parafuso'), ('P2', 'S', 'SRV1', 'Montagem');

INSERT INTO Impostos.TaxTable (PrimaryKey) VALUES ('TT1');
INSERT INTO Impostos.TaxTableEntry (PrimaryKey, TaxType, TaxCountryRegion, TaxCode, TaxPercentage, FK_TaxTable)
VALUES ('TE1', 'IVA', 'PT', 'NOR', '23', 'TT1'), ('TE2', 'IVA', 'PT', 'RED', '6', 'TT1');

INSERT INTO MovimentosContabilisticos.GeneralLedgerEntries (PrimaryKey, NumberOfEntries, TotalDebit, TotalCredit)
VALUES ('GLE1', '2', '200.00', '200.00');
INSERT INTO MovimentosContabilisticos.Journal (PrimaryKey, JournalID, Description, FK_GeneralLedgerEntries)
VALUES ('J1', 'J1', 'Vendas', 'GLE1'), ('J2', 'J2', 'Compras', 'GLE1');
INSERT INTO MovimentosContabilisticos.[Transaction] (PrimaryKey, TransactionID, Description, FK_Journal)
VALUES ('T1', '2026-01-05 J1 1', 'Venda a Cliente Um', 'J1'), ('T2', '2026-01-06 J2 1', 'Compra a Fornecedor Um', 'J2'),
       ('T3', '2026-01-07 J1 2', 'Venda a Cliente Dois', 'J1');
INSERT INTO MovimentosContabilisticos.Lines (PrimaryKey, FK_Transaction) VALUES ('L1', 'T1'), ('L2', 'T2');
INSERT INTO MovimentosContabilisticos.DebitLine (PrimaryKey, RecordID, AccountID, DebitAmount, FK_Lines)
VALUES ('D1', '1', '11', '150.00', 'L1'), ('D2', '2', '12', '50.00', 'L1');
INSERT INTO MovimentosContabilisticos.CreditLine (PrimaryKey, RecordID, AccountID, CreditAmount, FK_Lines)
VALUES ('K1', '3', '71', '170.00', 'L1'), ('K2', '4', '72', '30.00', 'L1');

INSERT INTO DocumentosdeVenda.SalesInvoices (PrimaryKey, NumberOfEntries, TotalDebit, TotalCredit) VALUES ('SIS1', '2', '0.00', '184.50');
INSERT INTO DocumentosdeVenda.Invoice (PrimaryKey, InvoiceNo, InvoiceDate, CustomerID, FK_SalesInvoices)
VALUES ('I1', 'FT A/1', '2026-01-05', 'CUST1', 'SIS1'), ('I2', 'FT A/2', '2026-01-07', 'CUST2', 'SIS1');
INSERT INTO DocumentosdeVenda.DocumentStatus (PrimaryKey, InvoiceStatus, FK_Invoice) VALUES ('IS1', 'N', 'I1'), ('IS2', 'A', 'I2');
INSERT INTO DocumentosdeVenda.ShipFrom (PrimaryKey, DeliveryID, FK_Invoice) VALUES ('IF1', 'ENV1', 'I1');
INSERT INTO DocumentosdeVenda.Address (PrimaryKey, City, FK_ShipFrom) VALUES ('IA1', 'Tomar', 'IF1');
INSERT INTO DocumentosdeVenda.Line (PrimaryKey, LineNumber, ProductCode, CreditAmount, FK_Invoice)
VALUES ('IL1', '1', 'PRD1', '100.00', 'I1'), ('IL2', '2', 'SRV1', '50.00', 'I1'), ('IL3', '1', 'PRD1', '30.00', 'I2');
INSERT INTO DocumentosdeVenda.OrderReferences (PrimaryKey, OriginatingON, FK_Line) VALUES ('IO1', 'NE A/1', 'IL1'), ('IO2', 'NE A/2', 'IL1');
INSERT INTO DocumentosdeVenda.[References] (PrimaryKey, Reference, FK_Line) VALUES ('IR1', 'FT A/0', 'IL1'), ('IR2', 'FT A/00', 'IL1');
INSERT INTO DocumentosdeVenda.Tax (PrimaryKey, TaxType, TaxCode, TaxPercentage, FK_Line) VALUES ('IT1', 'IVA', 'NOR', '23', 'IL1');
INSERT INTO DocumentosdeVenda.DocumentTotals (PrimaryKey, NetTotal, GrossTotal, FK_Invoice) VALUES ('IDT1', '150.00', '184.50', 'I1');
INSERT INTO DocumentosdeVenda.Settlement (PrimaryKey, SettlementAmount, FK_DocumentTotals) VALUES ('ISE1', '1.00', 'IDT1'), ('ISE2', '2.00', 'IDT1');
INSERT INTO DocumentosdeVenda.Payment (PrimaryKey, PaymentMechanism, PaymentAmount, FK_DocumentTotals)
VALUES ('IP1', 'NU', '100.00', 'IDT1'), ('IP2', 'CC', '84.50', 'IDT1');
INSERT INTO DocumentosdeVenda.WithholdingTax (PrimaryKey, WithholdingTaxType, WithholdingTaxAmount, FK_Invoice)
VALUES ('IW1', 'IRS', '5.00', 'I1'), ('IW2', 'IS', '1.00', 'I1');

INSERT INTO DocumentosdeMovimentaçãodeMercadorias.MovementOfGoods (PrimaryKey, NumberOfMovementLines) VALUES ('MG1', '3');
INSERT INTO DocumentosdeMovimentaçãodeMercadorias.StockMovement (PrimaryKey, DocumentNumber, MovementType, FK_MovementOfGoods)
VALUES ('SM1', 'GT A/1', 'GT', 'MG1'), ('SM2', 'GT A/2', 'GR', 'MG1');
INSERT INTO DocumentosdeMovimentaçãodeMercadorias.DocumentStatus (PrimaryKey, MovementStatus, FK_StockMovement) VALUES ('MS1', 'N', 'SM1');
INSERT INTO DocumentosdeMovimentaçãodeMercadorias.ShipTo (PrimaryKey, DeliveryID, FK_StockMovement) VALUES ('MT1', 'ENT1', 'SM1');
INSERT INTO DocumentosdeMovimentaçãodeMercadorias.Address (PrimaryKey, City, FK_ShipTo) VALUES ('MA1', 'Setubal', 'MT1');
INSERT INTO DocumentosdeMovimentaçãodeMercadorias.ShipFrom (PrimaryKey, DeliveryID, FK_StockMovement) VALUES ('MF1', 'ENV2', 'SM1');
INSERT INTO DocumentosdeMovimentaçãodeMercadorias.Address (PrimaryKey, City, FK_ShipFrom) VALUES ('MA2', 'Sines', 'MF1');
INSERT INTO DocumentosdeMovimentaçãodeMercadorias.Line (PrimaryKey, LineNumber, ProductCode, FK_StockMovement)
VALUES ('ML1', '1', 'PRD1', 'SM1'), ('ML2', '2', 'SRV1', 'SM1'), ('ML3', '1', 'PRD1', 'SM2');
INSERT INTO DocumentosdeMovimentaçãodeMercadorias.OrderReferences (PrimaryKey, OriginatingON, FK_Line) VALUES ('MO1', 'NE B/1', 'ML1'), ('MO2', 'NE B/2', 'ML1');

INSERT INTO DocumentosdeConferenciadeEntrega.WorkingDocuments (PrimaryKey, NumberOfEntries) VALUES ('WDS1', '2');
INSERT INTO DocumentosdeConferenciadeEntrega.WorkDocument (PrimaryKey, DocumentNumber, WorkType, FK_WorkingDocuments)
VALUES ('W1', 'OR A/1', 'OR', 'WDS1'), ('W2', 'OR A/2', 'OR', 'WDS1');
INSERT INTO DocumentosdeConferenciadeEntrega.DocumentStatus (PrimaryKey, WorkStatus, FK_WorkDocument) VALUES ('WS1', 'N', 'W1');
INSERT INTO DocumentosdeConferenciadeEntrega.Line (PrimaryKey, LineNumber, ProductCode, FK_WorkDocument)
VALUES ('WL1', '1', 'PRD1', 'W1'), ('WL2', '2', 'SRV1', 'W1');
INSERT INTO DocumentosdeConferenciadeEntrega.DocumentTotals (PrimaryKey, GrossTotal, FK_WorkDocument) VALUES ('WT1', '61.50', 'W1');

INSERT INTO DocumentosdeRecibosEmitidos.Payments (PrimaryKey, NumberOfEntries, TotalCredit) VALUES ('PS1', '2', '214.50');
INSERT INTO DocumentosdeRecibosEmitidos.Payment (PrimaryKey, PaymentRefNo, PaymentType, CustomerID, FK_Payments)
VALUES ('PY1', 'RC A/1', 'RC', 'CUST1', 'PS1'), ('PY2', 'RC A/2', 'RC', 'CUST2', 'PS1');
INSERT INTO DocumentosdeRecibosEmitidos.DocumentStatus (PrimaryKey, PaymentStatus, PaymentStatusDate, SourcePayment, FK_Payment)
VALUES ('PD1', 'N', '2026-01-10T10:00:00', 'P', 'PY1');
INSERT INTO DocumentosdeRecibosEmitidos.PaymentMethod (PrimaryKey, PaymentMechanism, PaymentAmount, FK_Payment)
VALUES ('PM1', 'NU', '100.00', 'PY1'), ('PM2', 'TB', '84.50', 'PY1');
INSERT INTO DocumentosdeRecibosEmitidos.Line (PrimaryKey, LineNumber, CreditAmount, FK_Payment)
VALUES ('PL1', '1', '150.00', 'PY1'), ('PL2', '2', '34.50', 'PY1');
INSERT INTO DocumentosdeRecibosEmitidos.SourceDocumentID (PrimaryKey, OriginatingON, InvoiceDate, FK_Line)
VALUES ('PSD1', 'FT A/1', '2026-01-05', 'PL1'), ('PSD2', 'FT A/2', '2026-01-07', 'PL1');
INSERT INTO DocumentosdeRecibosEmitidos.DocumentTotals (PrimaryKey, NetTotal, GrossTotal, FK_Payment) VALUES ('PT1', '150.00', '184.50', 'PY1'),
       ('PT2', '30.00', '30.00', 'PY2');
INSERT INTO DocumentosdeRecibosEmitidos.Settlement (PrimaryKey, SettlementAmount, FK_DocumentTotals) VALUES ('PSE1', '3.00', 'PT1');
INSERT INTO DocumentosdeRecibosEmitidos.WithholdingTax (PrimaryKey, WithholdingTaxType, WithholdingTaxAmount, FK_Payment)
VALUES ('PW1', 'IRS', '7.00', 'PY1'), ('PW2', 'IS', '2.00', 'PY1');

INSERT INTO DocumentosComerciaisFornecedores.Invoices (PrimaryKey, NumberOfEntries) VALUES ('FIS1', '2');
INSERT INTO DocumentosComerciaisFornecedores.Invoice (PrimaryKey, InvoiceNo, SupplierID, FK_Invoices)
VALUES ('FI1', 'FC 2026/1', 'SUP1', 'FIS1'), ('FI2', 'FC 2026/2', 'SUP2', 'FIS1');
INSERT INTO DocumentosComerciaisFornecedores.DocumentTotals (PrimaryKey, GrossTotal, FK_Invoice) VALUES ('FDT1', '246.00', 'FI1'), ('FDT2', '123.00', 'FI2');
INSERT INTO DocumentosComerciaisFornecedores.Currency (PrimaryKey, CurrencyCode, CurrencyAmount, FK_DocumentTotals) VALUES ('FC1', 'USD', '270.00', 'FDT1');

-- The transcription office's database on MariaDB: tables, views and the stored procedures the
-- Data classes of 001_WellaNo call. Re-runnable: every table is dropped and created again.
-- persons holds doctors (UserLvl 1) and staff (UserLvl 2 and up: 3 and 4 manage the office).
-- Procedure parameters are named as the Data classes send them; inside a procedure a bare name
-- is the parameter, a column is always written with its table's alias.

DROP TABLE IF EXISTS tickets, payments, invoices, allocations, text_files, audio_files, mkt_employees, persons, roles;

CREATE TABLE roles (
  RoleID INT PRIMARY KEY,
  RoleName VARCHAR(50) NOT NULL
);

CREATE TABLE persons (
  PrsnID INT AUTO_INCREMENT PRIMARY KEY,
  FstName VARCHAR(50), MiddleName VARCHAR(50), LstName VARCHAR(50),
  Speciality VARCHAR(100), GrpID VARCHAR(20),
  UserID VARCHAR(50) NOT NULL, Pwd VARCHAR(100) NOT NULL,
  WrkAdrs1 VARCHAR(100), WrkAdrs2 VARCHAR(100), WrkCity VARCHAR(50), WrkState VARCHAR(50), WrkZip VARCHAR(20),
  WrkPh VARCHAR(30), Extn VARCHAR(10), CellPh VARCHAR(30), FaxNo VARCHAR(30), Email VARCHAR(100),
  BillAdrs1 VARCHAR(100), BillAdrs2 VARCHAR(100), BillCity VARCHAR(50), BillState VARCHAR(50), BillZip VARCHAR(20),
  DownLoadAc INT NOT NULL DEFAULT 0, FaxAc INT NOT NULL DEFAULT 0, EmailAc INT NOT NULL DEFAULT 0,
  UserLvl INT NOT NULL DEFAULT 2, IsActive INT NOT NULL DEFAULT 1,
  DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP, ProfilePicPath VARCHAR(255),
  RoleID INT, Designation VARCHAR(50),
  -- doctors only: the clinic, the kind of client and the rates they are billed at
  ClinicName VARCHAR(100), ClientType INT NOT NULL DEFAULT 1,
  LineRate DECIMAL(10,4) NOT NULL DEFAULT 0, StatFileRate DECIMAL(10,2) NOT NULL DEFAULT 0,
  FaxFileRate DECIMAL(10,2) NOT NULL DEFAULT 0, PerFileRate DECIMAL(10,2) NOT NULL DEFAULT 0,
  PerDictationRate DECIMAL(10,2) NOT NULL DEFAULT 0, LateFeePct DECIMAL(5,2) NOT NULL DEFAULT 0,
  KEY (UserID)
);

-- the marketing office's staff (read through the marketing connection)
CREATE TABLE mkt_employees (
  EmployeeID INT AUTO_INCREMENT PRIMARY KEY,
  EmployeeName VARCHAR(100), Employee_UID VARCHAR(50), Gender VARCHAR(10), Email_ID VARCHAR(100),
  Perm_Mobile VARCHAR(30), Corr_Mobile VARCHAR(30), Photo VARCHAR(255)
);

-- a doctor's dictation
CREATE TABLE audio_files (
  AudioID INT AUTO_INCREMENT PRIMARY KEY,
  DctrID INT NOT NULL,
  AudioFileName VARCHAR(255) NOT NULL, AudioFilePath VARCHAR(255),
  AudioFileDate DATETIME NOT NULL, AudioDuration TIME NOT NULL DEFAULT '00:00:00',
  AudioRcvdFrom VARCHAR(100), IsStat INT NOT NULL DEFAULT 0,
  KEY (DctrID, AudioFileDate)
);

-- the transcript of a dictation
CREATE TABLE text_files (
  TextID INT AUTO_INCREMENT PRIMARY KEY,
  AudioID INT NOT NULL UNIQUE,
  TextFileName VARCHAR(255) NOT NULL, TextFilePath VARCHAR(255),
  TextRcvdDate DATETIME NOT NULL, LineCount INT NOT NULL DEFAULT 0
);

-- who works a dictation at each stage: T1, T2 (transcription), E (editing), F (formatting), QA
CREATE TABLE allocations (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  AudioID INT NOT NULL, Stage VARCHAR(2) NOT NULL, PrsnID INT NOT NULL, AllocatedBy INT,
  Instructions VARCHAR(500), AllocatedOn DATETIME NOT NULL,
  UNIQUE KEY (AudioID, Stage), KEY (PrsnID, AllocatedOn)
);

CREATE TABLE invoices (
  InvoiceNo VARCHAR(20) PRIMARY KEY,
  DctrID INT NOT NULL, InvoiceMonth CHAR(7) NOT NULL,
  TextFiles INT NOT NULL DEFAULT 0, TotalLines INT NOT NULL DEFAULT 0,
  LinesCost DECIMAL(12,2) NOT NULL DEFAULT 0, StatFileCost DECIMAL(12,2) NOT NULL DEFAULT 0,
  FaxFileCost DECIMAL(12,2) NOT NULL DEFAULT 0, PerFileCost DECIMAL(12,2) NOT NULL DEFAULT 0,
  PerDictationCost DECIMAL(12,2) NOT NULL DEFAULT 0, OtherCharges DECIMAL(12,2) NOT NULL DEFAULT 0,
  Discounts DECIMAL(12,2) NOT NULL DEFAULT 0,
  PreviousInvcAmount DECIMAL(12,2) NOT NULL DEFAULT 0, PreviousPayments DECIMAL(12,2) NOT NULL DEFAULT 0,
  LatePaymentCharges DECIMAL(12,2) NOT NULL DEFAULT 0,
  PendingBalance DECIMAL(12,2) AS (PreviousInvcAmount - PreviousPayments) STORED,
  -- this month's charges
  CurrentMonthCharges DECIMAL(12,2) AS (LinesCost + StatFileCost + FaxFileCost + PerFileCost + PerDictationCost + OtherCharges - Discounts) STORED,
  -- all that is due: the pending balance, its late charge and this month's charges
  CurrentMnthCharges DECIMAL(12,2) AS (PreviousInvcAmount - PreviousPayments + LatePaymentCharges + LinesCost + StatFileCost + FaxFileCost + PerFileCost + PerDictationCost + OtherCharges - Discounts) STORED,
  InvoiceDate DATE NOT NULL, InvoiceGenDate DATETIME NOT NULL, Comments VARCHAR(500),
  UNIQUE KEY (DctrID, InvoiceMonth)
);

CREATE TABLE payments (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  InvoiceNo VARCHAR(20) NOT NULL, AccountNo VARCHAR(50), Dctrname VARCHAR(150),
  InvoiceAmount DECIMAL(12,2), AmountPaid DECIMAL(12,2) NOT NULL DEFAULT 0,
  PaymentMethod VARCHAR(30), CheckNumber VARCHAR(30), InvoiceDate DATE,
  PaidOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (InvoiceNo)
);

CREATE TABLE tickets (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UserID VARCHAR(50) NOT NULL, UserName VARCHAR(150), TicketNo INT NOT NULL,
  DateOfReg DATETIME NOT NULL, Subject VARCHAR(200), Description TEXT,
  IssueClosingDate DATETIME, IssueSolution TEXT, IssueClosed INT NOT NULL DEFAULT 0, IssueID INT,
  IssueAttachment VARCHAR(255), SolutionAttachment VARCHAR(255),
  KEY (UserID, DateOfReg)
);

-- a person as EmployeeModel, DoctorProfileModel and PDFDataModel read it
CREATE OR REPLACE VIEW v_persons AS
SELECT p.PrsnID, p.FstName, p.MiddleName, p.LstName, p.LstName AS LastName, p.Speciality, p.GrpID,
       p.UserID, p.Pwd, p.WrkAdrs1, p.WrkAdrs2, p.WrkCity, p.WrkState, p.WrkZip, p.WrkPh, p.Extn,
       p.CellPh, p.FaxNo, p.Email, p.BillAdrs1, p.BillAdrs2, p.BillCity, p.BillState, p.BillZip,
       p.DownLoadAc, p.FaxAc, p.EmailAc, p.UserLvl, p.IsActive, CAST(p.DateCreated AS CHAR) AS DateCreated,
       p.PrsnID AS ProfilePrsnID, p.ProfilePicPath, p.RoleID,
       p.ClinicName, CONCAT_WS(', ', p.WrkAdrs1, p.WrkAdrs2, p.WrkCity, p.WrkState, p.WrkZip) AS ClinicAddress,
       p.WrkPh AS ClinicPhone
FROM persons p;

-- the staff of each stage of a dictation, by name, and when transcription and editing were given out
CREATE OR REPLACE VIEW v_stages AS
SELECT a.AudioID,
       MAX(CASE WHEN a.Stage = 'T1' THEN CONCAT_WS(' ', p.FstName, p.LstName) END) AS Transcription1,
       MAX(CASE WHEN a.Stage = 'T2' THEN CONCAT_WS(' ', p.FstName, p.LstName) END) AS Transcription2,
       MAX(CASE WHEN a.Stage = 'E' THEN CONCAT_WS(' ', p.FstName, p.LstName) END) AS Editing,
       MAX(CASE WHEN a.Stage = 'F' THEN CONCAT_WS(' ', p.FstName, p.LstName) END) AS Formatting,
       MAX(CASE WHEN a.Stage = 'QA' THEN CONCAT_WS(' ', p.FstName, p.LstName) END) AS QA,
       CAST(MAX(CASE WHEN a.Stage = 'T1' THEN a.AllocatedOn END) AS CHAR) AS TransAssign,
       CAST(MAX(CASE WHEN a.Stage = 'E' THEN a.AllocatedOn END) AS CHAR) AS EditingAssign
FROM allocations a JOIN persons p ON p.PrsnID = a.PrsnID
GROUP BY a.AudioID;

-- an invoice with its doctor and what has been paid against it
CREATE OR REPLACE VIEW v_invoices AS
SELECT i.*, DATE_FORMAT(i.InvoiceDate, '%M %Y') AS InvoicePeriod, d.GrpID AS GroupAccountNo,
       d.UserID AS AccountNo, CONCAT_WS(' ', d.FstName, d.MiddleName, d.LstName) AS DoctorName,
       d.BillAdrs1 AS BillingAddress1, CONCAT_WS(', ', d.BillAdrs2, d.BillCity, d.BillState, d.BillZip) AS BillingAddress2,
       COALESCE((SELECT SUM(p.AmountPaid) FROM payments p WHERE p.InvoiceNo = i.InvoiceNo), 0) AS AmountPaid
FROM invoices i JOIN persons d ON d.PrsnID = i.DctrID;

DELIMITER //

-- seconds as hh:mm:ss
CREATE OR REPLACE FUNCTION hms(secs BIGINT) RETURNS VARCHAR(12) DETERMINISTIC
RETURN CAST(SEC_TO_TIME(COALESCE(secs, 0)) AS CHAR) //

-- ---------------------------------------------------------------- people

CREATE OR REPLACE PROCEDURE App_Login(IN UserID VARCHAR(50), IN Pwd VARCHAR(100))
BEGIN
  SELECT v.* FROM v_persons v WHERE v.UserID = UserID AND v.Pwd = Pwd AND v.IsActive = 1;
END //

CREATE OR REPLACE PROCEDURE EmpLogin(IN UserID VARCHAR(50), IN Pwd VARCHAR(100))
BEGIN
  SELECT v.* FROM v_persons v WHERE v.UserID = UserID AND v.Pwd = Pwd AND v.UserLvl > 1 AND v.IsActive = 1;
END //

CREATE OR REPLACE PROCEDURE GetEmployees()
BEGIN
  SELECT v.* FROM v_persons v WHERE v.IsActive = 1 ORDER BY v.PrsnID;
END //

CREATE OR REPLACE PROCEDURE GetAllEmployees()
BEGIN
  SELECT v.* FROM v_persons v ORDER BY v.PrsnID;
END //

CREATE OR REPLACE PROCEDURE GetEmployee(IN id INT)
BEGIN
  SELECT v.* FROM v_persons v WHERE v.PrsnID = id;
END //

CREATE OR REPLACE PROCEDURE GetAllSalesEmployees(IN empID INT, IN roleID INT)
BEGIN
  SELECT v.* FROM v_persons v
  WHERE v.UserLvl > 1 AND (empID = 0 OR v.PrsnID = empID) AND (roleID = 0 OR v.RoleID = roleID)
  ORDER BY v.PrsnID;
END //

CREATE OR REPLACE PROCEDURE GetDropDownEmployees(IN roleId INT)
BEGIN
  SELECT p.PrsnID AS EmpID, CONCAT_WS(' ', p.FstName, p.LstName) AS EmpName, p.Designation, r.RoleName AS EmpRole
  FROM persons p LEFT JOIN roles r ON r.RoleID = p.RoleID
  WHERE p.RoleID = roleId AND p.IsActive = 1
  ORDER BY EmpName;
END //

CREATE OR REPLACE PROCEDURE GetMarkettingEmps()
BEGIN
  SELECT m.* FROM mkt_employees m ORDER BY m.EmployeeName;
END //

CREATE OR REPLACE PROCEDURE App_InsUsr(
  IN FstName VARCHAR(50), IN MiddleName VARCHAR(50), IN LstName VARCHAR(50), IN Speciality VARCHAR(100),
  IN GrpID VARCHAR(20), IN UserID VARCHAR(50), IN Pwd VARCHAR(100), IN WrkAdrs1 VARCHAR(100),
  IN WrkAdrs2 VARCHAR(100), IN WrkCity VARCHAR(50), IN WrkState VARCHAR(50), IN WrkZip VARCHAR(20),
  IN WrkPh VARCHAR(30), IN Extn VARCHAR(10), IN CellPh VARCHAR(30), IN FaxNo VARCHAR(30), IN Email VARCHAR(100),
  IN BillAdrs1 VARCHAR(100), IN BillAdrs2 VARCHAR(100), IN BillCity VARCHAR(50), IN BillState VARCHAR(50),
  IN BillZip VARCHAR(20), IN DownLoadAc INT, IN FaxAc INT, IN EmailAc INT, IN UserLvl INT, IN IsActive INT,
  IN ProfilePicPath VARCHAR(255))
BEGIN
  INSERT INTO persons (FstName, MiddleName, LstName, Speciality, GrpID, UserID, Pwd, WrkAdrs1, WrkAdrs2,
    WrkCity, WrkState, WrkZip, WrkPh, Extn, CellPh, FaxNo, Email, BillAdrs1, BillAdrs2, BillCity, BillState,
    BillZip, DownLoadAc, FaxAc, EmailAc, UserLvl, IsActive, ProfilePicPath)
  VALUES (FstName, MiddleName, LstName, Speciality, GrpID, UserID, Pwd, WrkAdrs1, WrkAdrs2,
    WrkCity, WrkState, WrkZip, WrkPh, Extn, CellPh, FaxNo, Email, BillAdrs1, BillAdrs2, BillCity, BillState,
    BillZip, DownLoadAc, FaxAc, EmailAc, UserLvl, IsActive, ProfilePicPath);
END //

CREATE OR REPLACE PROCEDURE updateEmployee(
  IN PrsnID INT, IN FstName VARCHAR(50), IN MiddleName VARCHAR(50), IN LstName VARCHAR(50), IN Speciality VARCHAR(100),
  IN GrpID VARCHAR(20), IN UserID VARCHAR(50), IN Pwd VARCHAR(100), IN WrkAdrs1 VARCHAR(100),
  IN WrkAdrs2 VARCHAR(100), IN WrkCity VARCHAR(50), IN WrkState VARCHAR(50), IN WrkZip VARCHAR(20),
  IN WrkPh VARCHAR(30), IN Extn VARCHAR(10), IN CellPh VARCHAR(30), IN FaxNo VARCHAR(30), IN Email VARCHAR(100),
  IN BillAdrs1 VARCHAR(100), IN BillAdrs2 VARCHAR(100), IN BillCity VARCHAR(50), IN BillState VARCHAR(50),
  IN BillZip VARCHAR(20), IN DownLoadAc INT, IN FaxAc INT, IN EmailAc INT, IN UserLvl INT, IN IsActive INT,
  IN ProfilePicPath VARCHAR(255))
BEGIN
  UPDATE persons p SET p.FstName = FstName, p.MiddleName = MiddleName, p.LstName = LstName,
    p.Speciality = Speciality, p.GrpID = GrpID, p.UserID = UserID, p.Pwd = Pwd, p.WrkAdrs1 = WrkAdrs1,
    p.WrkAdrs2 = WrkAdrs2, p.WrkCity = WrkCity, p.WrkState = WrkState, p.WrkZip = WrkZip, p.WrkPh = WrkPh,
    p.Extn = Extn, p.CellPh = CellPh, p.FaxNo = FaxNo, p.Email = Email, p.BillAdrs1 = BillAdrs1,
    p.BillAdrs2 = BillAdrs2, p.BillCity = BillCity, p.BillState = BillState, p.BillZip = BillZip,
    p.DownLoadAc = DownLoadAc, p.FaxAc = FaxAc, p.EmailAc = EmailAc, p.UserLvl = UserLvl,
    p.IsActive = IsActive, p.ProfilePicPath = ProfilePicPath
  WHERE p.PrsnID = PrsnID;
END //

CREATE OR REPLACE PROCEDURE deleteEmployee(IN id INT)
BEGIN
  DELETE p FROM persons p WHERE p.PrsnID = id;
END //

CREATE OR REPLACE PROCEDURE UpdateProfile(IN EmpID INT, IN PersonalMobile VARCHAR(30), IN OfficeMobile VARCHAR(30), IN PasswordHash VARCHAR(100))
BEGIN
  UPDATE persons p SET p.CellPh = PersonalMobile, p.WrkPh = OfficeMobile, p.Pwd = PasswordHash WHERE p.PrsnID = EmpID;
END //

-- the password changes only where the old one matches
CREATE OR REPLACE PROCEDURE Change_Pwd(IN PrsnID INT, IN OldPwd VARCHAR(100), IN Pwd VARCHAR(100), IN ActiveInactive INT, IN ProfilePicPath VARCHAR(255))
BEGIN
  UPDATE persons p SET p.Pwd = Pwd, p.IsActive = ActiveInactive, p.ProfilePicPath = ProfilePicPath
  WHERE p.PrsnID = PrsnID AND p.Pwd = OldPwd;
END //

CREATE OR REPLACE PROCEDURE App_ForgotPwd(IN dctrID VARCHAR(50), IN email VARCHAR(100))
BEGIN
  SELECT p.UserID, p.Pwd, p.Email, p.FstName, p.MiddleName, p.LstName
  FROM persons p WHERE p.UserID = dctrID AND p.Email = email;
END //

DELIMITER ;

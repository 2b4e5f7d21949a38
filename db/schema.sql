-- The transcription office's database on MariaDB: tables, views and the stored procedures the
-- Data classes of WellaNo call. Re-runnable: every table is dropped and created again.
-- persons holds doctors (UserLvl 1) and staff (UserLvl 2 and up: 3 and 4 manage the office).
-- Procedure parameters are named as the Data classes send them; inside a procedure a bare name
-- is the parameter, a column is always written with its table's alias.

DROP TABLE IF EXISTS tickets, payments, invoices, allocations, text_files, audio_files, mkt_employees, persons, roles;

CREATE TABLE roles (
  RoleID INT AUTO_INCREMENT PRIMARY KEY,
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

-- ---------------------------------------------------------------- files, allocation, dashboards

CREATE OR REPLACE PROCEDURE App_AdminDashboard(IN currentDate DATE, IN month INT, IN year INT)
BEGIN
  SELECT CAST(COUNT(*) AS CHAR) AS Dictations,
         CAST(COUNT(t.TextID) AS CHAR) AS TranscriptionDone,
         CAST(COUNT(*) - COUNT(t.TextID) AS CHAR) AS TranscriptionPending,
         (SELECT CAST(COUNT(*) AS CHAR) FROM audio_files x WHERE DATE(x.AudioFileDate) = currentDate) AS FileCount,
         hms(SUM(TIME_TO_SEC(f.AudioDuration))) AS TotalDuration
  FROM audio_files f LEFT JOIN text_files t ON t.AudioID = f.AudioID
  WHERE MONTH(f.AudioFileDate) = month AND YEAR(f.AudioFileDate) = year;
END //

CREATE OR REPLACE PROCEDURE App_AccountStats(IN dctrID INT, IN month INT, IN year INT)
BEGIN
  SELECT a.Dictations, a.Transcribed, a.Dictations - a.Transcribed AS Pending, x.FileCount, x.LineCount,
         COALESCE(i.PreviousInvcAmount, 0) AS PreviousInvcAmount, COALESCE(i.PreviousPayments, 0) AS PreviousPayments,
         COALESCE(i.PendingBalance, 0) AS PendingBalance, COALESCE(i.LatePaymentCharges, 0) AS LatePaymentCharges,
         COALESCE(i.CurrentMonthCharges, 0) AS CurrentmonthCharges,
         COALESCE(i.CurrentMnthCharges - i.AmountPaid, 0) AS TotalPendingBalance
  FROM (SELECT COUNT(*) AS Dictations, COUNT(t.TextID) AS Transcribed
        FROM audio_files f LEFT JOIN text_files t ON t.AudioID = f.AudioID
        WHERE f.DctrID = dctrID AND MONTH(f.AudioFileDate) = month AND YEAR(f.AudioFileDate) = year) a
  CROSS JOIN (SELECT COUNT(*) AS FileCount, COALESCE(SUM(t.LineCount), 0) AS LineCount
        FROM text_files t JOIN audio_files f ON f.AudioID = t.AudioID
        WHERE f.DctrID = dctrID AND MONTH(t.TextRcvdDate) = month AND YEAR(t.TextRcvdDate) = year) x
  LEFT JOIN v_invoices i ON i.DctrID = dctrID AND i.InvoiceMonth = CONCAT(year, '-', LPAD(month, 2, '0'));
END //

-- the person's stages of the dictations given out in that month and on that day, as times
CREATE OR REPLACE PROCEDURE App_EmpDashboard(IN prsnID INT, IN month INT, IN year INT, IN currentDate DATE)
BEGIN
  SELECT hms(SUM(IF(d.Today, d.Secs, 0))) AS TodaysTotalDuration,
         hms(SUM(IF(d.Today AND d.Stage IN ('T1', 'T2'), d.Secs, 0))) AS TodaysTranscriptionDuration,
         hms(SUM(IF(d.Today AND d.Stage = 'E', d.Secs, 0))) AS TodaysEditingDuration,
         hms(SUM(IF(d.Today AND d.Stage = 'F', d.Secs, 0))) AS TodaysFormattingDuration,
         hms(SUM(IF(d.ThisMonth, d.Secs, 0))) AS ThisMonthTotalDuration,
         hms(SUM(IF(d.ThisMonth AND d.Stage IN ('T1', 'T2'), d.Secs, 0))) AS ThisMonthTranscriptionDuration,
         hms(SUM(IF(d.ThisMonth AND d.Stage = 'E', d.Secs, 0))) AS ThisMonthEditingDuration,
         hms(SUM(IF(d.ThisMonth AND d.Stage = 'F', d.Secs, 0))) AS ThisMonthFormattingDuration,
         COUNT(DISTINCT IF(d.ThisMonth, d.TextID, NULL)) AS TextFiles,
         COALESCE(SUM(d.ThisMonth AND d.Stage IN ('T1', 'T2') AND d.TextID IS NULL), 0) AS PendingTranscriptions,
         COALESCE(SUM(d.ThisMonth AND d.Stage IN ('T1', 'T2') AND d.TextID IS NOT NULL), 0) AS TranscriptionDone
  FROM (SELECT a.Stage, TIME_TO_SEC(f.AudioDuration) AS Secs, t.TextID,
               DATE(a.AllocatedOn) = currentDate AS Today,
               MONTH(a.AllocatedOn) = month AND YEAR(a.AllocatedOn) = year AS ThisMonth
        FROM allocations a JOIN audio_files f ON f.AudioID = a.AudioID LEFT JOIN text_files t ON t.AudioID = a.AudioID
        WHERE a.PrsnID = prsnID) d;
END //

CREATE OR REPLACE PROCEDURE App_AudioFiles(IN DctrID INT, IN FromDate DATE, IN ToDate DATE, IN SearchFile VARCHAR(255))
BEGIN
  SELECT f.AudioFileName, CAST(f.AudioFileDate AS CHAR) AS AudioFileDate, f.AudioFilePath,
         CAST(f.AudioDuration AS CHAR) AS AudioDuration, f.AudioRcvdFrom,
         IF(t.TextID IS NULL, 'Pending', 'Transcribed') AS TransStatus
  FROM audio_files f LEFT JOIN text_files t ON t.AudioID = f.AudioID
  WHERE f.DctrID = DctrID AND DATE(f.AudioFileDate) BETWEEN FromDate AND ToDate
    AND f.AudioFileName LIKE CONCAT('%', COALESCE(SearchFile, ''), '%')
  ORDER BY f.AudioFileDate;
END //

CREATE OR REPLACE PROCEDURE App_TextFiles(IN DctrID INT, IN FromDate DATE, IN ToDate DATE, IN SearchFile VARCHAR(255))
BEGIN
  SELECT f.AudioID AS AudID, CAST(f.DctrID AS CHAR) AS DctrID, t.TextFileName, CAST(t.TextRcvdDate AS CHAR) AS TextRcvdDate,
         t.TextFilePath, f.AudioFileName, CAST(f.AudioFileDate AS CHAR) AS AudioFileDate, CAST(f.AudioDuration AS CHAR) AS AudioDuration
  FROM text_files t JOIN audio_files f ON f.AudioID = t.AudioID
  WHERE f.DctrID = DctrID AND DATE(t.TextRcvdDate) BETWEEN FromDate AND ToDate
    AND t.TextFileName LIKE CONCAT('%', COALESCE(SearchFile, ''), '%')
  ORDER BY t.TextRcvdDate;
END //

-- a doctor's dictations given out to the person, by the dictation's date
CREATE OR REPLACE PROCEDURE App_AllocatedVoiceFiles(IN prsnID INT, IN dctrID INT, IN fromDate DATE, IN toDate DATE, IN searchFile VARCHAR(255))
BEGIN
  SELECT a.PrsnID, f.DctrID, f.AudioID, s.Transcription1 AS Transcription, s.Editing, s.Formatting, s.QA,
         a.Instructions, CAST(a.AllocatedOn AS CHAR) AS AllocatedOn, f.AudioFileName, f.AudioFilePath AS AUdioFilePath,
         CAST(f.AudioFileDate AS CHAR) AS AudioFileDate
  FROM allocations a JOIN audio_files f ON f.AudioID = a.AudioID JOIN v_stages s ON s.AudioID = a.AudioID
  WHERE a.PrsnID = prsnID AND f.DctrID = dctrID AND DATE(f.AudioFileDate) BETWEEN fromDate AND toDate
    AND f.AudioFileName LIKE CONCAT('%', COALESCE(searchFile, ''), '%')
  ORDER BY f.AudioFileDate;
END //

-- the transcripts of a doctor's dictations given out to the person, by the transcript's date
CREATE OR REPLACE PROCEDURE App_DownloadTextFiles(IN prsnID INT, IN dctrID INT, IN fromDate DATE, IN toDate DATE, IN searchFile VARCHAR(255))
BEGIN
  SELECT a.PrsnID, f.DctrID, f.AudioID, s.Transcription1 AS Transcription, s.Editing, s.Formatting, s.QA,
         a.Instructions, CAST(a.AllocatedOn AS CHAR) AS AllocatedOn, f.AudioFileName, f.AudioFilePath,
         t.TextFileName, t.TextFilePath, CAST(t.TextRcvdDate AS CHAR) AS TextRcvdDate
  FROM allocations a JOIN audio_files f ON f.AudioID = a.AudioID JOIN text_files t ON t.AudioID = a.AudioID
       JOIN v_stages s ON s.AudioID = a.AudioID
  WHERE a.PrsnID = prsnID AND f.DctrID = dctrID AND DATE(t.TextRcvdDate) BETWEEN fromDate AND toDate
    AND t.TextFileName LIKE CONCAT('%', COALESCE(searchFile, ''), '%')
  ORDER BY t.TextRcvdDate;
END //

-- the dictations given out to the person on that day
CREATE OR REPLACE PROCEDURE App_EmpVoiceFileDownload(IN PrsnID INT, IN AllocatedDate DATE, IN SearchFile VARCHAR(255))
BEGIN
  SELECT f.AudioID,
         CAST(MAX(IF(a.Stage IN ('T1', 'T2'), a.AllocatedOn, NULL)) AS CHAR) AS TAllocatedOn,
         CAST(MAX(IF(a.Stage = 'E', a.AllocatedOn, NULL)) AS CHAR) AS EAllocatedOn,
         f.AudioFileName, t.TextFileName, f.AudioFilePath,
         IF(t.TextID IS NULL, 'Pending', 'Transcribed') AS TranscriptionStatus,
         CAST(f.AudioDuration AS CHAR) AS AudioDuration, CAST(f.AudioFileDate AS CHAR) AS AudioFileDate
  FROM allocations a JOIN audio_files f ON f.AudioID = a.AudioID LEFT JOIN text_files t ON t.AudioID = a.AudioID
  WHERE a.PrsnID = PrsnID AND DATE(a.AllocatedOn) = AllocatedDate
    AND f.AudioFileName LIKE CONCAT('%', COALESCE(SearchFile, ''), '%')
  GROUP BY f.AudioID, t.TextID
  ORDER BY f.AudioID;
END //

-- the transcripts of the dictations given out to the person on that day
CREATE OR REPLACE PROCEDURE App_EmpTextFilesUpload(IN PrsnID INT, IN AllocatedDate DATE, IN SearchFile VARCHAR(255))
BEGIN
  SELECT f.AudioID,
         CAST(MAX(IF(a.Stage IN ('T1', 'T2'), a.AllocatedOn, NULL)) AS CHAR) AS TAllocatedOn,
         CAST(MAX(IF(a.Stage = 'E', a.AllocatedOn, NULL)) AS CHAR) AS EAllocatedOn,
         f.AudioFileName, t.TextFileName, t.TextFilePath, 'Transcribed' AS TranscriptionStatus
  FROM allocations a JOIN audio_files f ON f.AudioID = a.AudioID JOIN text_files t ON t.AudioID = a.AudioID
  WHERE a.PrsnID = PrsnID AND DATE(a.AllocatedOn) = AllocatedDate
    AND t.TextFileName LIKE CONCAT('%', COALESCE(SearchFile, ''), '%')
  GROUP BY f.AudioID, t.TextID
  ORDER BY f.AudioID;
END //

-- the stages of the dictations, from startDate on, of which the person works one
CREATE OR REPLACE PROCEDURE App_AdminVoiceFileStatus(IN prsnID INT, IN startDate DATE, IN searchFile VARCHAR(255))
BEGIN
  SELECT f.AudioID, f.AudioFileName, f.AudioFilePath, CAST(f.AudioDuration AS CHAR) AS AudioDuration,
         s.Transcription1, s.Transcription2, s.Editing, s.Formatting, s.QA
  FROM audio_files f JOIN v_stages s ON s.AudioID = f.AudioID
  WHERE EXISTS (SELECT 1 FROM allocations a WHERE a.AudioID = f.AudioID AND a.PrsnID = prsnID)
    AND DATE(f.AudioFileDate) >= startDate
    AND f.AudioFileName LIKE CONCAT('%', COALESCE(searchFile, ''), '%')
  ORDER BY f.AudioFileDate;
END //

-- dictations of one doctor (0: all) waiting for transcription, waiting for editing, or given out
CREATE OR REPLACE PROCEDURE App_AssignFiles(IN prsnID INT, IN transcription BOOLEAN, IN editing BOOLEAN, IN allocated BOOLEAN,
                                            IN audioDate DATE, IN searchAccount VARCHAR(50))
BEGIN
  SELECT f.AudioID AS ID, CONCAT_WS(' ', d.FstName, d.LstName) AS AudioDctr, f.AudioFileName,
         CAST(f.AudioDuration AS CHAR) AS AudioDuration, IF(t.TextID IS NULL, 'Pending', 'Transcribed') AS TransStatus,
         CAST(f.AudioFileDate AS CHAR) AS AudioFileDate, f.DctrID AS PrsnID,
         s.Transcription1, s.Transcription2, s.Editing, s.TransAssign, s.EditingAssign
  FROM audio_files f JOIN persons d ON d.PrsnID = f.DctrID
       LEFT JOIN text_files t ON t.AudioID = f.AudioID LEFT JOIN v_stages s ON s.AudioID = f.AudioID
  WHERE (prsnID = 0 OR f.DctrID = prsnID)
    AND ((transcription AND t.TextID IS NULL AND s.Transcription1 IS NULL)
         OR (editing AND t.TextID IS NOT NULL AND s.Editing IS NULL)
         OR (allocated AND s.AudioID IS NOT NULL))
    AND (audioDate IS NULL OR DATE(f.AudioFileDate) = audioDate)
    AND (searchAccount IS NULL OR d.UserID LIKE CONCAT('%', searchAccount, '%'))
  ORDER BY f.AudioFileDate;
END //

-- gives each stage with a person to that person; a stage given out again changes hands
CREATE OR REPLACE PROCEDURE App_InsertAllocation(IN ID INT, IN PrsnID INT, IN AudioID VARCHAR(20), IN Transcription1 INT,
  IN Transcription2 INT, IN Editing INT, IN Formatting INT, IN QA INT, IN Instructions VARCHAR(500), IN AllocatedOn VARCHAR(30))
BEGIN
  INSERT INTO allocations (AudioID, Stage, PrsnID, AllocatedBy, Instructions, AllocatedOn)
  SELECT CAST(AudioID AS INT), s.Stage, s.Staff, PrsnID, Instructions, COALESCE(NULLIF(AllocatedOn, ''), NOW())
  FROM (SELECT 'T1' AS Stage, Transcription1 AS Staff UNION ALL SELECT 'T2', Transcription2
        UNION ALL SELECT 'E', Editing UNION ALL SELECT 'F', Formatting UNION ALL SELECT 'QA', QA) s
  WHERE s.Staff > 0
  ON DUPLICATE KEY UPDATE PrsnID = VALUES(PrsnID), AllocatedBy = VALUES(AllocatedBy),
    Instructions = VALUES(Instructions), AllocatedOn = VALUES(AllocatedOn);
END //

CREATE OR REPLACE PROCEDURE App_Employees()
BEGIN
  SELECT p.PrsnID, CONCAT_WS(' ', p.FstName, p.LstName) AS EmployeeName
  FROM persons p WHERE p.UserLvl > 1 AND p.IsActive = 1 ORDER BY EmployeeName;
END //

CREATE OR REPLACE PROCEDURE App_Clients(IN clientType INT, IN searchClient VARCHAR(150))
BEGIN
  SELECT p.PrsnID, CONCAT_WS(' ', p.FstName, p.MiddleName, p.LstName) AS ClientName, p.Speciality,
         CONCAT_WS(', ', p.WrkAdrs1, p.WrkAdrs2, p.WrkCity, p.WrkState, p.WrkZip) AS WrkAdrs, p.ProfilePicPath,
         p.CellPh, p.Email, p.FaxNo, p.WrkPh, p.Pwd, p.IsActive
  FROM persons p
  WHERE p.UserLvl = 1 AND p.ClientType = clientType
    AND CONCAT_WS(' ', p.FstName, p.MiddleName, p.LstName) LIKE CONCAT('%', COALESCE(searchClient, ''), '%')
  ORDER BY ClientName;
END //

-- ---------------------------------------------------------------- billing and support

-- writes the month's invoice (MonthInvoice: yyyy-mm) of each doctor in the range that has none yet
CREATE OR REPLACE PROCEDURE Generate_Invoice(IN MonthInvoice VARCHAR(7), IN DctrIDFrom VARCHAR(20), IN DctrIDTo VARCHAR(20))
BEGIN
  DECLARE first_day DATE DEFAULT STR_TO_DATE(CONCAT(MonthInvoice, '-01'), '%Y-%m-%d');
  INSERT INTO invoices (InvoiceNo, DctrID, InvoiceMonth, TextFiles, TotalLines, LinesCost, StatFileCost, FaxFileCost,
                        PerFileCost, PerDictationCost, PreviousInvcAmount, PreviousPayments, LatePaymentCharges,
                        InvoiceDate, InvoiceGenDate)
  SELECT CONCAT(DATE_FORMAT(first_day, '%Y%m'), '-', d.PrsnID), d.PrsnID, MonthInvoice,
         COALESCE(c.Files, 0), COALESCE(c.LineTotal, 0), COALESCE(c.LineTotal, 0) * d.LineRate,
         COALESCE(c.StatFiles, 0) * d.StatFileRate, IF(d.FaxAc = 1, COALESCE(c.Files, 0) * d.FaxFileRate, 0),
         COALESCE(c.Files, 0) * d.PerFileRate, COALESCE(a.Dictations, 0) * d.PerDictationRate,
         COALESCE(b.Amount, 0), COALESCE(b.Paid, 0),
         GREATEST(COALESCE(b.Amount - b.Paid, 0), 0) * d.LateFeePct / 100,
         LAST_DAY(first_day), NOW()
  FROM persons d
  LEFT JOIN (SELECT f.DctrID, COUNT(*) AS Files, SUM(t.LineCount) AS LineTotal, SUM(f.IsStat) AS StatFiles
             FROM text_files t JOIN audio_files f ON f.AudioID = t.AudioID
             WHERE t.TextRcvdDate >= first_day AND t.TextRcvdDate < first_day + INTERVAL 1 MONTH
             GROUP BY f.DctrID) c ON c.DctrID = d.PrsnID
  LEFT JOIN (SELECT f.DctrID, COUNT(*) AS Dictations FROM audio_files f
             WHERE f.AudioFileDate >= first_day AND f.AudioFileDate < first_day + INTERVAL 1 MONTH
             GROUP BY f.DctrID) a ON a.DctrID = d.PrsnID
  LEFT JOIN (SELECT i.DctrID, SUM(i.CurrentMonthCharges + i.LatePaymentCharges) AS Amount, SUM(i.AmountPaid) AS Paid
             FROM v_invoices i WHERE i.InvoiceMonth < MonthInvoice GROUP BY i.DctrID) b ON b.DctrID = d.PrsnID
  WHERE d.UserLvl = 1 AND d.PrsnID BETWEEN CAST(DctrIDFrom AS INT) AND CAST(DctrIDTo AS INT)
    AND NOT EXISTS (SELECT 1 FROM invoices x WHERE x.DctrID = d.PrsnID AND x.InvoiceMonth = MonthInvoice);
  CALL App_GenerateInvoiceReport(MonthInvoice, DctrIDFrom, DctrIDTo);
END //

CREATE OR REPLACE PROCEDURE App_GenerateInvoiceReport(IN MonthInvoice VARCHAR(7), IN DctrIDFrom VARCHAR(20), IN DctrIDTo VARCHAR(20))
BEGIN
  SELECT MonthInvoice AS MonthInvoice, DctrIDFrom AS DctrIDFrom, DctrIDTo AS DctrIDTo,
         COUNT(i.InvoiceNo) AS TotalInvoices,
         CAST(COALESCE(SUM(i.CurrentMonthCharges), 0) AS CHAR) AS CurrentMonthCharges,
         CAST(COALESCE(SUM(i.AmountPaid), 0) AS CHAR) AS AmountPaid,
         CAST(COALESCE(SUM(i.CurrentMnthCharges - i.AmountPaid), 0) AS CHAR) AS BalanceAmount,
         IF(COUNT(i.InvoiceNo) > 0, 'Yes', 'No') AS IsInvoiceGenerated
  FROM v_invoices i
  WHERE i.InvoiceMonth = MonthInvoice AND i.DctrID BETWEEN CAST(DctrIDFrom AS INT) AND CAST(DctrIDTo AS INT);
END //

CREATE OR REPLACE PROCEDURE App_InvoicePrint(IN MonthInvoice VARCHAR(7), IN DctrIDFrom VARCHAR(20), IN DctrIDTo VARCHAR(20))
BEGIN
  SELECT i.InvoiceNo, i.InvoicePeriod, i.GroupAccountNo, i.AccountNo, i.DoctorName, i.BillingAddress1, i.BillingAddress2,
         i.TextFiles, i.TotalLines, i.LinesCost, i.StatFileCost, i.FaxFileCost, i.PerFileCost, i.PerDictationCost,
         i.OtherCharges, i.Discounts, i.PreviousInvcAmount, i.PreviousPayments, i.PendingBalance, i.LatePaymentCharges,
         i.CurrentMonthCharges, i.CurrentMnthCharges, CAST(i.InvoiceDate AS CHAR) AS InvoiceDate,
         CAST(i.InvoiceGenDate AS CHAR) AS InvoiceGenDate, i.Comments
  FROM v_invoices i
  WHERE i.InvoiceMonth = MonthInvoice AND i.DctrID BETWEEN CAST(DctrIDFrom AS INT) AND CAST(DctrIDTo AS INT)
  ORDER BY i.DctrID;
END //

CREATE OR REPLACE PROCEDURE App_InvoiceDetailed(IN InvoiceNo VARCHAR(20))
BEGIN
  SELECT i.InvoiceNo, i.InvoicePeriod, i.GroupAccountNo, i.AccountNo, i.DoctorName, i.BillingAddress1, i.BillingAddress2,
         CAST(i.TextFiles AS CHAR) AS TextFiles, CAST(i.TotalLines AS CHAR) AS TotalLines,
         CAST(i.LinesCost AS CHAR) AS LinesCost, CAST(i.StatFileCost AS CHAR) AS StatFileCost,
         CAST(i.FaxFileCost AS CHAR) AS FaxFileCost, CAST(i.PerFileCost AS CHAR) AS PerFileCost,
         CAST(i.PerDictationCost AS CHAR) AS PerDictationCost, CAST(i.OtherCharges AS CHAR) AS OtherCharges,
         CAST(i.Discounts AS CHAR) AS Discounts, CAST(i.PreviousInvcAmount AS CHAR) AS PreviousInvcAmount,
         CAST(i.PreviousPayments AS CHAR) AS PreviousPayments, CAST(i.PendingBalance AS CHAR) AS PendingBalance,
         CAST(i.LatePaymentCharges AS CHAR) AS LatePaymentCharges, CAST(i.CurrentMonthCharges AS CHAR) AS CurrentMonthCharges,
         CAST(i.CurrentMnthCharges AS CHAR) AS CurrentMnthCharges, CAST(i.InvoiceDate AS CHAR) AS InvoiceDate,
         CAST(i.InvoiceGenDate AS CHAR) AS InvoiceGenDate, i.Comments
  FROM v_invoices i WHERE i.InvoiceNo = InvoiceNo;
END //

-- a doctor's invoices of the month; those with no charges only when ZeroInvoices is 1
CREATE OR REPLACE PROCEDURE App_InvoiceList(IN DctrID INT, IN Month INT, IN Year INT, IN ZeroInvoices INT)
BEGIN
  SELECT i.InvoiceNo, i.InvoicePeriod, i.GroupAccountNo, i.AccountNo, i.DoctorName, CAST(i.InvoiceDate AS CHAR) AS InvoiceDate,
         CAST(i.CurrentMnthCharges AS CHAR) AS CurrentMnthTotalCharges, CAST(i.AmountPaid AS CHAR) AS AmountPaid
  FROM v_invoices i
  WHERE i.DctrID = DctrID AND i.InvoiceMonth = CONCAT(Year, '-', LPAD(Month, 2, '0'))
    AND (ZeroInvoices = 1 OR i.CurrentMonthCharges <> 0);
END //

CREATE OR REPLACE PROCEDURE Insert_ChkDpts(IN ID INT, IN InvoiceNo VARCHAR(20), IN AccountNo VARCHAR(50), IN Dctrname VARCHAR(150),
  IN InvoiceAmount DECIMAL(12,2), IN AmountPaid DECIMAL(12,2), IN PaymentMethod VARCHAR(30), IN CheckNumber VARCHAR(30),
  IN InvoiceDate VARCHAR(30))
BEGIN
  INSERT INTO payments (InvoiceNo, AccountNo, Dctrname, InvoiceAmount, AmountPaid, PaymentMethod, CheckNumber, InvoiceDate)
  VALUES (InvoiceNo, AccountNo, Dctrname, InvoiceAmount, COALESCE(AmountPaid, 0), PaymentMethod, CheckNumber, NULLIF(InvoiceDate, ''));
END //

CREATE OR REPLACE PROCEDURE App_SupportTickets(IN TicketDate DATE, IN UserID VARCHAR(50))
BEGIN
  SELECT t.ID, t.UserID, t.UserName, t.TicketNo, CAST(t.DateOfReg AS CHAR) AS DateOfReg, t.Subject, t.Description,
         CAST(t.IssueClosingDate AS CHAR) AS IssueClosingDate, t.IssueSolution, t.IssueClosed, t.IssueID,
         t.IssueAttachment, t.SolutionAttachment
  FROM tickets t WHERE DATE(t.DateOfReg) = TicketDate AND t.UserID = UserID
  ORDER BY t.TicketNo;
END //

-- stores a ticket under the next ticket number
CREATE OR REPLACE PROCEDURE App_InsertTicket(IN ID INT, IN UserID VARCHAR(50), IN UserName VARCHAR(150), IN TicketNo INT,
  IN DateOfReg VARCHAR(30), IN Subject VARCHAR(200), IN Description TEXT, IN IssueClosingDate VARCHAR(30),
  IN IssueSolution TEXT, IN IssueClosed INT, IN IssueID INT, IN IssueAttachment VARCHAR(255), IN SolutionAttachment VARCHAR(255))
BEGIN
  INSERT INTO tickets (UserID, UserName, TicketNo, DateOfReg, Subject, Description, IssueClosingDate, IssueSolution,
                       IssueClosed, IssueID, IssueAttachment, SolutionAttachment)
  SELECT UserID, UserName, COALESCE(MAX(t.TicketNo), 0) + 1, COALESCE(NULLIF(DateOfReg, ''), NOW()), Subject, Description,
         NULLIF(IssueClosingDate, ''), IssueSolution, IssueClosed, IssueID, IssueAttachment, SolutionAttachment
  FROM tickets t;
END //

DELIMITER ;

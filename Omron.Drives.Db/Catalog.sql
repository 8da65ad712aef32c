-- The drive catalog: schema and minimal rows (one MX2 inverter, one G5 EtherCAT servo, one G5 linear EtherCAT servo,
-- one SX inverter with copy sets).
-- The build makes Catalog.db from this file with the sqlite3 tool (Omron.Drives.Db.csproj).
-- Masks: bit N-1 stands for zone or application N; 65535 is every zone or application.
-- CodeID is the number of the connection's ProtocolType (71 = EtherCat_Tcp_MPI).
-- Real columns are DOUBLE (REAL reads back as Single), flags BOOLEAN.

PRAGMA foreign_keys = OFF;
BEGIN TRANSACTION;

-- Version (UpgradeManager): the drives made from the catalog are cached under it, so a change of their rows raises it.
CREATE TABLE DatabaseVersion (Major INTEGER NOT NULL, Minor INTEGER NOT NULL);
CREATE TABLE Upgrades (UpgradeID INTEGER NOT NULL);
INSERT INTO DatabaseVersion VALUES (1, 4);

-- Texts: names in each language (Languages.LanguageFieldID)
CREATE TABLE Texts (NameID INTEGER NOT NULL, Language TEXT NOT NULL, Text TEXT NOT NULL, PRIMARY KEY (NameID, Language));
CREATE TABLE Languages (LanguageId INTEGER PRIMARY KEY, LCID INTEGER NOT NULL, LanguageFieldID TEXT NOT NULL, LanguageToken TEXT NOT NULL);
INSERT INTO Languages VALUES (1, 2057, 'English', 'GB');

CREATE TABLE Zones (ZoneID INTEGER PRIMARY KEY, NameID INTEGER NOT NULL);
CREATE TABLE Applications (ID INTEGER PRIMARY KEY, Code TEXT NOT NULL);
INSERT INTO Zones VALUES (1, 3);
INSERT INTO Applications VALUES (2, 'CXDrive');

-- Catalog: types, families, models, voltages, capacities, firmwares, connections
CREATE TABLE DeviceTypes (DeviceTypeID INTEGER PRIMARY KEY, NameID INTEGER NOT NULL,
	ApplicationMask INTEGER NOT NULL DEFAULT 65535, ZoneMask INTEGER NOT NULL DEFAULT 65535, CodeID INTEGER NOT NULL);
CREATE TABLE Families (ConfigName TEXT PRIMARY KEY, DeviceTypeID INTEGER NOT NULL, FamilyCode TEXT NOT NULL,
	FamilySeries TEXT NOT NULL, DisplayName TEXT NOT NULL, DisplayType INTEGER NOT NULL DEFAULT 0,
	ApplicationMask INTEGER NOT NULL DEFAULT 65535, ZoneMask INTEGER NOT NULL DEFAULT 65535, CodeID INTEGER NOT NULL);
CREATE TABLE Models (DeviceModelID INTEGER PRIMARY KEY, ConfigName TEXT NOT NULL, ModelName TEXT NOT NULL,
	TypeOption TEXT NOT NULL DEFAULT '', Voltage TEXT NOT NULL, MotorCapacity INTEGER NOT NULL, ZoneID INTEGER NOT NULL,
	Specifications TEXT NOT NULL DEFAULT '', SpecialSpecifications TEXT NOT NULL DEFAULT '',
	ApplicationMask INTEGER NOT NULL DEFAULT 65535, ZoneMask INTEGER NOT NULL DEFAULT 65535, CodeID INTEGER NOT NULL);
-- Voltages.Caption is the text of Models.Voltage (the discovery gives MX2 voltages 2 and B as '2/B').
-- MX2 firmware numbers are the catalog's eight-digit ones (a drive reporting 4192 has 41934192).
-- Servo firmware numbers are hexadecimal versions: 4112 (0x1010) is the linear servo's firmware 1.1x.
CREATE TABLE Voltages (FamilyCode TEXT NOT NULL, DisplayType INTEGER NOT NULL, Code TEXT NOT NULL, Caption TEXT NOT NULL,
	Description TEXT NOT NULL);
CREATE TABLE Capacities (FamilyCode TEXT NOT NULL, DisplayType INTEGER NOT NULL, Voltage TEXT NOT NULL,
	MotorCapacity INTEGER NOT NULL, Code TEXT NOT NULL, Caption TEXT NOT NULL, Description TEXT NOT NULL);
CREATE TABLE Firmwares (DeviceModelID INTEGER NOT NULL, VariationGroupID INTEGER NOT NULL, FirmwareNumber INTEGER NOT NULL,
	CaseNumber INTEGER NOT NULL DEFAULT 0, CaseVersion INTEGER NOT NULL DEFAULT 0, IsStandard BOOLEAN NOT NULL DEFAULT 1,
	ApplicationMask INTEGER NOT NULL DEFAULT 65535, ZoneMask INTEGER NOT NULL DEFAULT 65535, CodeID INTEGER NOT NULL);
-- OptionBoardID 1 is "no option board"; DeviceCommsProperties is [SECTION]Key:Value;...
CREATE TABLE Connections (ConnectionID INTEGER PRIMARY KEY, DeviceModelID INTEGER NOT NULL, VariationGroupID INTEGER NOT NULL,
	CodeID INTEGER NOT NULL, NameID INTEGER NOT NULL, ConfigString TEXT, OptionBoardName TEXT,
	OptionBoardGroupID INTEGER NOT NULL DEFAULT 0, OptionBoardID INTEGER NOT NULL DEFAULT 1, FuncGroupID INTEGER NOT NULL,
	AddressType INTEGER NOT NULL DEFAULT 0, DeviceCommsName TEXT NOT NULL, DeviceCommsProperties TEXT,
	ApplicationMask INTEGER NOT NULL DEFAULT 65535, ZoneMask INTEGER NOT NULL DEFAULT 65535);

INSERT INTO DeviceTypes (DeviceTypeID, NameID, CodeID) VALUES (0, 1, 71), (1, 2, 71);
INSERT INTO Families (ConfigName, DeviceTypeID, FamilyCode, FamilySeries, DisplayName, CodeID) VALUES
	('3G3MX2', 0, '3G3MX2', 'MX2', '3G3MX2', 71),
	('R88D-KN', 1, 'R88D-KN', 'G5', 'R88D-KN', 71),
	('R88D-KN-L', 1, 'R88D-KN-L', 'G5', 'R88D-KN-L', 71),
	('SX-D', 0, 'SX', 'SX', 'SX-D', 71);
INSERT INTO Models (DeviceModelID, ConfigName, ModelName, TypeOption, Voltage, MotorCapacity, ZoneID, Specifications, CodeID) VALUES
	(100, '3G3MX2', '3G3MX2-AB001', 'A', '2/B', 1, 1, '', 71),
	(200, 'R88D-KN', 'R88D-KN01H-ECT', '', 'H', 1, 1, 'ECT', 71),
	(300, 'R88D-KN-L', 'R88D-KN01H-ECT-L', '', 'H', 1, 1, 'ECT-L', 71),
	(400, 'SX-D', 'SX-D40P7-EF', '', '4', 1, 1, '', 71);
INSERT INTO Voltages VALUES ('3G3MX2', 0, 'B', '2/B', '200 V single or three phase'), ('R88D-KN', 0, 'H', 'H', '200 V'),
	('R88D-KN-L', 0, 'H', 'H', '200 V'), ('SX', 0, '4', '4', '400 V three phase');
INSERT INTO Capacities VALUES ('3G3MX2', 0, '2/B', 1, '001', '001', '0.1 kW'), ('R88D-KN', 0, 'H', 1, '01', '01', '100 W'),
	('R88D-KN-L', 0, 'H', 1, '01', '01', '100 W'), ('SX', 0, '4', 1, '0P7', '0P7', '0.75 kW');
INSERT INTO Firmwares (DeviceModelID, VariationGroupID, FirmwareNumber, CodeID) VALUES (100, 10, 41934192, 71), (200, 20, 4096, 71),
	(300, 30, 4112, 71), (400, 40, 4096, 71);
INSERT INTO Connections (ConnectionID, DeviceModelID, VariationGroupID, CodeID, NameID, ConfigString, FuncGroupID,
	DeviceCommsName, DeviceCommsProperties) VALUES
	(1, 100, 10, 71, 10, '[ADDRESS]SUNIT:1;IPADDR:127.0.0.1;[DRVR]PORT:9600;', 1, '3G3MX2-AB001', '[CXDBL]ProductCode:100'),
	(2, 200, 20, 71, 10, '[ADDRESS]SUNIT:1;IPADDR:127.0.0.1;[DRVR]PORT:9600;', 2, 'R88D-KN01H-ECT', '[CXDBL]ProductCode:200'),
	-- The MX2's own USB port (CodeID 156 = USB): drive programs (EzSQ) are transferred only over the drive's serial
	-- ports and EtherNet/IP, not over EtherCAT. Its Modbus registers of the model (ASCII, 8 registers) and the
	-- firmware (2 registers) are in its properties.
	(3, 100, 10, 156, 11, '[ADDRESS]SUNIT:1;', 1, '3G3MX2-AB001', '[CXDBL]ModelRegister:0E00;FirmwareRegister:0E08;ProductCode:100'),
	(4, 300, 30, 71, 10, '[ADDRESS]SUNIT:1;IPADDR:127.0.0.1;[DRVR]PORT:9600;', 3, 'R88D-KN01H-ECT-L', '[CXDBL]ProductCode:300'),
	(5, 400, 40, 71, 10, '[ADDRESS]SUNIT:1;IPADDR:127.0.0.1;[DRVR]PORT:9600;', 4, 'SX-D40P7-EF', '[CXDBL]ProductCode:400');

-- The G5 linear's own USB port (CodeID 67 = EtherCat_G5ControlDevice_Direct, G commands): the online motor setup
-- runs its gain operations and FFT over it. SUNIT is the drive's axis number, which the replies carry.
INSERT INTO Connections (ConnectionID, DeviceModelID, VariationGroupID, CodeID, NameID, ConfigString, FuncGroupID,
	DeviceCommsName, DeviceCommsProperties) VALUES
	(9, 300, 30, 67, 11, '[ADDRESS]SUNIT:1;', 3, 'R88D-KN01H-ECT-L', '[CXDBL]ProductCode:300');

-- Device: functions (Mode 0 = OperationMode.Parameter), variations
CREATE TABLE DeviceFunctions (FuncGroupID INTEGER NOT NULL, Mode INTEGER NOT NULL DEFAULT 0, FuncID INTEGER NOT NULL,
	ApplicationMask INTEGER NOT NULL DEFAULT 65535);
-- FuncID: 1 parameters, 4 status, 5 alarms, 6 monitor/real-time trace, 7 trace, 8 motor, 9 auto-tune, 21 FFT, 25 motor setup
INSERT INTO DeviceFunctions (FuncGroupID, FuncID) VALUES (1, 1), (1, 4), (1, 5), (1, 6), (2, 1), (2, 4), (2, 5), (2, 7), (2, 9), (2, 21),
	(2, 25), (3, 1), (3, 4), (3, 5), (3, 8), (3, 25), (4, 1);
-- The G5 runs its motor (test run) for the auto-tuning wizard's jog
INSERT INTO DeviceFunctions (FuncGroupID, FuncID) VALUES (2, 8);
CREATE TABLE DeviceVariations (VariationID INTEGER PRIMARY KEY, VariationGroupID INTEGER NOT NULL, FirmwareNumber INTEGER NOT NULL,
	CaseNumber INTEGER NOT NULL DEFAULT 0, CaseVersion INTEGER NOT NULL DEFAULT 0, VariationPreviousID INTEGER NOT NULL DEFAULT 0,
	ParameterGroupID INTEGER NOT NULL, GraphGroupID INTEGER NOT NULL DEFAULT 0, StatusGroupID INTEGER NOT NULL DEFAULT 0,
	FunctionBlockGroupId INTEGER NOT NULL DEFAULT -1);
INSERT INTO DeviceVariations (VariationID, VariationGroupID, FirmwareNumber, ParameterGroupID, GraphGroupID, StatusGroupID, FunctionBlockGroupId) VALUES
	(1000, 10, 41934192, 1, 1, 1, 1), (2000, 20, 4096, 2, 2, 2, -1), (3000, 30, 4112, 3, 3, 3, -1), (4000, 40, 4096, 4, 4, 4, -1);
CREATE TABLE OptionBoardVariations (VariationID INTEGER PRIMARY KEY, OptionBoardGroupID INTEGER NOT NULL, FirmwareNumber INTEGER NOT NULL,
	BaseParameterGroupID INTEGER NOT NULL, VariationPreviousID INTEGER NOT NULL DEFAULT 0, ParameterGroupID INTEGER NOT NULL,
	GraphGroupID INTEGER NOT NULL DEFAULT 0, StatusGroupID INTEGER NOT NULL DEFAULT 0);

-- The complete devices (model, firmware, variation, connection) used by the discovery
CREATE VIEW CompleteDevices AS SELECT m.DeviceModelID, f.FamilyCode, m.TypeOption, m.Voltage, m.MotorCapacity, m.Specifications,
	m.SpecialSpecifications, w.VariationGroupID, c.ConnectionID, c.OptionBoardID, m.ZoneID, m.ZoneMask, m.ApplicationMask,
	c.DeviceCommsName, c.DeviceCommsProperties, m.ModelName, v.VariationID, w.FirmwareNumber, w.CaseNumber AS CASENumber,
	w.CaseVersion AS CASEVersion, c.CodeID
	FROM Models m JOIN Families f ON f.ConfigName = m.ConfigName
	JOIN Firmwares w ON w.DeviceModelID = m.DeviceModelID
	JOIN DeviceVariations v ON v.VariationGroupID = w.VariationGroupID AND v.FirmwareNumber = w.FirmwareNumber
		AND v.CaseNumber = w.CaseNumber AND v.CaseVersion = w.CaseVersion
	JOIN Connections c ON c.DeviceModelID = m.DeviceModelID AND c.VariationGroupID = w.VariationGroupID;

-- Parameters: Kind E (edit), C (control), M (monitor). ZoneID 0 serves every zone; "none" is -1 for categories, 0 for
-- options, help, graph and unit. Address is the drive's own address, DVNetAddress the EtherCAT object (index and subindex).
CREATE TABLE Parameters (ParameterID INTEGER PRIMARY KEY, ParameterGroupID INTEGER NOT NULL, Kind TEXT NOT NULL,
	AddressType INTEGER NOT NULL DEFAULT 0, ZoneID INTEGER NOT NULL DEFAULT 0, ZoneMask INTEGER NOT NULL DEFAULT 65535,
	ParameterCode TEXT NOT NULL, NameID INTEGER NOT NULL, Address TEXT NOT NULL, DVNetAddress TEXT NOT NULL DEFAULT '',
	Mask TEXT NOT NULL DEFAULT 'FFFF', Precision INTEGER NOT NULL DEFAULT 0, RangeUpper DOUBLE NOT NULL DEFAULT 0,
	RangeLower DOUBLE NOT NULL DEFAULT 0, OptionID INTEGER NOT NULL DEFAULT 0, VariationContext TEXT NOT NULL DEFAULT '',
	ParameterRole TEXT NOT NULL DEFAULT '', HelpID INTEGER NOT NULL DEFAULT 0, ReadOnly BOOLEAN NOT NULL DEFAULT 0,
	UserOnly BOOLEAN NOT NULL DEFAULT 0, Hidden BOOLEAN NOT NULL DEFAULT 0, Reserved BOOLEAN NOT NULL DEFAULT 0,
	ControlDependence INTEGER NOT NULL DEFAULT 0, RestartPower BOOLEAN NOT NULL DEFAULT 0, NoReset BOOLEAN NOT NULL DEFAULT 0,
	MoreInformation TEXT NOT NULL DEFAULT '', GraphCode INTEGER NOT NULL DEFAULT 0, SpecialVariations BOOLEAN NOT NULL DEFAULT 0,
	ValidationRule TEXT NOT NULL DEFAULT '', DownloadOrder INTEGER NOT NULL DEFAULT 0, CategoryID INTEGER NOT NULL DEFAULT -1,
	SubcategoryID INTEGER NOT NULL DEFAULT -1, UnitID INTEGER NOT NULL DEFAULT 0, Misc TEXT NOT NULL DEFAULT '',
	"Default" TEXT NOT NULL DEFAULT '', Format INTEGER NOT NULL DEFAULT 0, SignalRole TEXT NOT NULL DEFAULT '',
	DefaultCM0 TEXT NOT NULL DEFAULT '', DefaultCM1 TEXT NOT NULL DEFAULT '', DefaultCM2 TEXT NOT NULL DEFAULT '', DefaultCM3 TEXT NOT NULL DEFAULT '', DefaultCM4 TEXT NOT NULL DEFAULT '', DefaultCM5 TEXT NOT NULL DEFAULT '', DefaultCM6 TEXT NOT NULL DEFAULT '', DefaultCM7 TEXT NOT NULL DEFAULT '', DefaultCM8 TEXT NOT NULL DEFAULT '', DefaultCM9 TEXT NOT NULL DEFAULT '',
	AccessCM0 TEXT NOT NULL DEFAULT 'B', AccessCM1 TEXT NOT NULL DEFAULT 'B', AccessCM2 TEXT NOT NULL DEFAULT 'B', AccessCM3 TEXT NOT NULL DEFAULT 'B', AccessCM4 TEXT NOT NULL DEFAULT 'B', AccessCM5 TEXT NOT NULL DEFAULT 'B', AccessCM6 TEXT NOT NULL DEFAULT 'B', AccessCM7 TEXT NOT NULL DEFAULT 'B', AccessCM8 TEXT NOT NULL DEFAULT 'B', AccessCM9 TEXT NOT NULL DEFAULT 'B');
CREATE TABLE ParameterSpecialVariations (ParameterID INTEGER NOT NULL, DeviceModelID INTEGER NOT NULL, Precision INTEGER NOT NULL,
	RangeUpper DOUBLE NOT NULL, RangeLower DOUBLE NOT NULL, UnitID INTEGER NOT NULL DEFAULT 0,
	DefaultCM0 TEXT NOT NULL DEFAULT '', DefaultCM1 TEXT NOT NULL DEFAULT '', DefaultCM2 TEXT NOT NULL DEFAULT '', DefaultCM3 TEXT NOT NULL DEFAULT '', DefaultCM4 TEXT NOT NULL DEFAULT '', DefaultCM5 TEXT NOT NULL DEFAULT '', DefaultCM6 TEXT NOT NULL DEFAULT '', DefaultCM7 TEXT NOT NULL DEFAULT '', DefaultCM8 TEXT NOT NULL DEFAULT '', DefaultCM9 TEXT NOT NULL DEFAULT '');
CREATE TABLE Categories (CategoryID INTEGER PRIMARY KEY, CategoryCode TEXT NOT NULL, NameID INTEGER NOT NULL);
CREATE TABLE SubCategories (SubcategoryID INTEGER PRIMARY KEY, SubCategoryCode TEXT NOT NULL, NameID INTEGER NOT NULL);
CREATE TABLE Options (OptionID INTEGER NOT NULL, OptionNumber DOUBLE NOT NULL, OptionOrder INTEGER NOT NULL, Text TEXT NOT NULL,
	Misc TEXT NOT NULL DEFAULT '');
CREATE TABLE Units (UnitID INTEGER PRIMARY KEY, UnitType INTEGER NOT NULL DEFAULT 0, Text TEXT NOT NULL);
CREATE TABLE Help (HelpID INTEGER NOT NULL, Language TEXT NOT NULL, Text TEXT NOT NULL, PRIMARY KEY (HelpID, Language));

INSERT INTO Units (UnitID, Text) VALUES (1, 'Hz'), (2, 's'), (3, '%'), (4, '0.1/s'), (5, 'r/min'), (6, 'A'), (7, 'kHz'), (8, 'ms');
INSERT INTO Categories VALUES (1, 'BASIC', 500), (2, 'GAIN', 501), (3, 'IO', 502), (4, 'MONITOR', 503), (5, 'ALARM', 504);

-- MX2 (parameter group 1): editor, trace (input options 6529, output options 6508), monitor and alarms
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Precision,
	RangeUpper, RangeLower, OptionID, ParameterRole, HelpID, UnitID, CategoryID, DownloadOrder, DefaultCM0) VALUES
	(1001, 1, 'E', 'A001', 101, '1201', '30010000', 0, 10, 0, 1, '', 1, 0, 1, 1, '1'),
	(1002, 1, 'E', 'A002', 102, '1202', '30020000', 0, 3, 1, 2, '', 0, 0, 1, 2, '1'),
	(1003, 1, 'E', 'A003', 103, '1203', '30030000', 0, 400, 30, 0, '', 0, 1, 1, 3, '60'),
	(1004, 1, 'E', 'A004', 104, '1204', '30040000', 0, 400, 30, 0, '', 0, 1, 1, 4, '60'),
	(1005, 1, 'E', 'F002', 105, '1103', '31030000', 2, 3600, 0.01, 0, '', 0, 2, 1, 5, '10'),
	(1006, 1, 'E', 'F003', 106, '1105', '31050000', 2, 3600, 0.01, 0, '', 0, 2, 1, 6, '10'),
	(1007, 1, 'E', 'C001', 107, '1401', '34010000', 0, 255, 0, 6529, '', 0, 0, 3, 7, '0'),
	(1008, 1, 'E', 'C002', 108, '1402', '34020000', 0, 255, 0, 6529, '', 0, 0, 3, 8, '1'),
	(1009, 1, 'E', 'C003', 109, '1403', '34030000', 0, 255, 0, 6529, '', 0, 0, 3, 9, '2'),
	(1010, 1, 'E', 'C004', 110, '1404', '34040000', 0, 255, 0, 6529, '', 0, 0, 3, 10, '3'),
	(1011, 1, 'E', 'C005', 111, '1405', '34050000', 0, 255, 0, 6529, '', 0, 0, 3, 11, '18'),
	(1012, 1, 'E', 'C006', 112, '1406', '34060000', 0, 255, 0, 6529, '', 0, 0, 3, 12, '255'),
	(1013, 1, 'E', 'C007', 113, '1407', '34070000', 0, 255, 0, 6529, '', 0, 0, 3, 13, '255'),
	(1014, 1, 'E', 'C021', 114, '1415', '34150000', 0, 255, 0, 6508, '', 0, 0, 3, 14, '0'),
	(1015, 1, 'E', 'C022', 115, '1416', '34160000', 0, 255, 0, 6508, '', 0, 0, 3, 15, '1'),
	(1016, 1, 'E', 'C026', 116, '141A', '341A0000', 0, 255, 0, 6508, '', 0, 0, 3, 16, '5'),
	(1017, 1, 'E', 'b083', 117, '1308', '33080000', 1, 15, 2, 0, '', 0, 7, 1, 17, '5');
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Precision,
	RangeUpper, RangeLower, OptionID, ParameterRole, UnitID, CategoryID, Format) VALUES
	(1101, 1, 'M', 'd001', 121, '1001', '20010000', 2, 400, 0, 0, 'MONITORINGS', 1, 4, 0),
	(1102, 1, 'M', 'd002', 122, '1003', '20030000', 2, 9999, 0, 0, 'MONITORINGS', 6, 4, 0),
	(1103, 1, 'M', 'd081', 123, '0012', '20120000', 0, 255, 0, 20, 'SERROR1', 0, 5, 0),
	(1104, 1, 'M', 'd080', 124, '0011', '20110000', 0, 65535, 0, 0, 'ALARMHISTORY', 0, 5, 0);
-- The reset writes its default (1).
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, RangeUpper,
	ParameterRole, ControlDependence, "Default") VALUES
	(1201, 1, 'C', 'RST', 125, '0003', '20000000', 1, 'RESET_ALARMS', 1, '1');

-- G5 EtherCAT servo (parameter group 2): editor, monitor, alarms, motor setup and damping (the filter selection and
-- frequencies Pn213-Pn220, and the auto-tune monitors of the vibration frequency and of those parameters)
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Precision,
	RangeUpper, RangeLower, OptionID, ParameterRole, UnitID, CategoryID, DownloadOrder, DefaultCM0, RestartPower) VALUES
	(2001, 2, 'E', 'Pn000', 201, '0000', '30000000', 0, 1, 0, 3, '', 0, 1, 1, '1', 1),
	(2002, 2, 'E', 'Pn001', 202, '0001', '30010000', 0, 6, 0, 4, 'CONTROLMODE', 0, 1, 2, '0', 1),
	(2003, 2, 'E', 'Pn004', 203, '0004', '30040000', 0, 10000, 0, 0, '', 3, 2, 3, '250', 0),
	(2004, 2, 'E', 'Pn100', 204, '0100', '31000000', 1, 3000, 0, 0, '', 4, 2, 4, '48', 0),
	(2005, 2, 'E', 'Pn101', 205, '0101', '31010000', 1, 3276.7, 0.1, 0, '', 1, 2, 5, '27', 0),
	(2006, 2, 'E', 'Pn008', 206, '0008', '30080000', 0, 1048576, 0, 0, 'GEAR_NUM', 0, 1, 6, '1', 0),
	(2007, 2, 'E', 'Pn010', 207, '0010', '30100000', 0, 1073741824, 1, 0, 'GEAR_DEN', 0, 1, 7, '1', 0),
	(2008, 2, 'E', 'Pn213', 208, '0213', '32130000', 0, 3, 0, 9041, '', 0, 2, 8, '0', 0),
	(2009, 2, 'E', 'Pn214', 209, '0214', '32140000', 1, 2000, 0, 0, '', 1, 2, 9, '0', 0),
	(2010, 2, 'E', 'Pn216', 210, '0216', '32160000', 1, 2000, 0, 0, '', 1, 2, 10, '0', 0),
	(2011, 2, 'E', 'Pn218', 211, '0218', '32180000', 1, 2000, 0, 0, '', 1, 2, 11, '0', 0),
	(2012, 2, 'E', 'Pn220', 212, '0220', '32200000', 1, 2000, 0, 0, '', 1, 2, 12, '0', 0);
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Precision,
	RangeUpper, RangeLower, OptionID, ParameterRole, UnitID, CategoryID, Format) VALUES
	(2101, 2, 'M', 'Mon01', 221, '4000', '606C0000', 0, 20000, -20000, 0, '', 5, 4, 0),
	(2102, 2, 'M', 'Mon02', 222, '4001', '60770000', 1, 500, -500, 0, '', 3, 4, 0),
	(2103, 2, 'M', 'Mon03', 223, '4002', '603F0000', 0, 65535, 0, 30, 'SFAULT1', 0, 5, 0),
	(2104, 2, 'M', 'Tun21', 213, '4021', '45010000', 1, 2000, 0, 0, 'AUTOTUNESTATUS21', 1, 4, 0),
	(2105, 2, 'M', 'Tun29', 208, '4029', '45090000', 0, 3, 0, 9041, 'AUTOTUNESTATUS29', 0, 4, 0),
	(2106, 2, 'M', 'Tun30', 209, '4030', '45100000', 1, 2000, 0, 0, 'AUTOTUNESTATUS30', 1, 4, 0),
	(2107, 2, 'M', 'Tun31', 210, '4031', '45110000', 1, 2000, 0, 0, 'AUTOTUNESTATUS31', 1, 4, 0),
	(2108, 2, 'M', 'Tun32', 211, '4032', '45120000', 1, 2000, 0, 0, 'AUTOTUNESTATUS32', 1, 4, 0),
	(2109, 2, 'M', 'Tun33', 212, '4033', '45130000', 1, 2000, 0, 0, 'AUTOTUNESTATUS33', 1, 4, 0);
-- The one drive rule (text the script engine compiles): the speed loop gain (Hz) is kept at or above half the position
-- loop gain (1/s), as the defaults are. It raises the value and sets no limit, which Reset all (values only) would leave.
UPDATE Parameters SET ValidationRule = 'SUB RULE
IF VAL Pn101.VALUE < VAL Pn100.VALUE / 2 THEN
SET Pn101.VALUE := VAL Pn100.VALUE / 2
ENDIF
ENDSUB' WHERE ParameterID = 2004;
-- The commit writes "save" (0x65766173) to object 1010:01. EtherCAT addresses are IIIISS00: index, subindex, flags.
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Mask, RangeUpper,
	ParameterRole, ControlDependence, "Default") VALUES
	(2201, 2, 'C', 'SAVE', 226, '1010', '10100100', 'FFFFFFFF', 4294967295, 'DBL_SAVE_TO_EEPROM', 1, '1702257011');

-- G5 linear servo (parameter group 3): the motor setup parameters (role MOTORSETUP, which the motor setup manager
-- keeps and reverts), the online tuning gains, the present alarm and the commit
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Precision,
	RangeUpper, RangeLower, ParameterRole, CategoryID, DownloadOrder, DefaultCM0, RestartPower) VALUES
	(3001, 3, 'E', 'Pn900', 301, '0900', '39000000', 0, 65535, 0, 'MOTORSETUP', 1, 1, '0', 1),
	(3002, 3, 'E', 'Pn901', 302, '0901', '39010000', 3, 1000, 0.001, 'MOTORSETUP', 1, 2, '1', 1),
	(3003, 3, 'E', 'Pn902', 303, '0902', '39020000', 2, 1000, 0, 'MOTORSETUP', 1, 3, '0', 1),
	(3004, 3, 'E', 'Pn903', 304, '0903', '39030000', 0, 100, 0, 'MOTORSETUP', 1, 4, '0', 1),
	(3005, 3, 'E', 'Pn904', 305, '0904', '39040000', 2, 1000, 0, 'MOTORSETUP', 1, 5, '0', 1),
	(3006, 3, 'E', 'Pn905', 306, '0905', '39050000', 1, 10000, 0, 'MOTORSETUP', 1, 6, '0', 1),
	(3007, 3, 'E', 'Pn906', 307, '0906', '39060000', 1, 1000, 0, 'MOTORSETUP', 1, 7, '0', 1),
	(3008, 3, 'E', 'Pn907', 308, '0907', '39070000', 1, 1000, 0, 'MOTORSETUP', 1, 8, '0', 1),
	(3009, 3, 'E', 'Pn908', 309, '0908', '39080000', 2, 1000, 0, 'MOTORSETUP', 1, 9, '0', 1),
	(3010, 3, 'E', 'Pn909', 310, '0909', '39090000', 2, 1000, 0, 'MOTORSETUP', 1, 10, '0', 1),
	(3011, 3, 'E', 'Pn910', 311, '0910', '39100000', 0, 20000, 0, 'MOTORSETUP', 1, 11, '0', 1),
	(3012, 3, 'E', 'Pn911', 312, '0911', '39110000', 1, 100, 0, 'MOTORSETUP', 1, 12, '0', 1),
	(3013, 3, 'E', 'Pn912', 313, '0912', '39120000', 0, 1, 0, 'MOTORSETUP_ONLINETUNING', 2, 13, '1', 0),
	(3014, 3, 'E', 'Pn913', 314, '0913', '39130000', 0, 32767, 0, 'MOTORSETUP,MOTORSETUP_ONLINETUNING', 2, 14, '100', 0),
	(3015, 3, 'E', 'Pn914', 315, '0914', '39140000', 0, 32767, 0, 'MOTORSETUP,MOTORSETUP_ONLINETUNING', 2, 15, '100', 0),
	(3016, 3, 'E', 'Pn920', 316, '0920', '39200000', 0, 3, 0, 'MOTORSETUP', 1, 16, '0', 1),
	(3017, 3, 'E', 'Pn921', 317, '0921', '39210000', 0, 360, 0, 'MOTORSETUP', 1, 17, '0', 1),
	(3018, 3, 'E', 'Pn929', 318, '0929', '39290000', 0, 500, 0, 'MOTORSETUP', 1, 18, '0', 1),
	(3019, 3, 'E', 'Pn323', 319, '0323', '33230000', 0, 2, 0, 'MOTORSETUP', 1, 19, '0', 1),
	(3020, 3, 'E', 'Pn326', 320, '0326', '33260000', 0, 1, 0, 'MOTORSETUP', 1, 20, '0', 1);
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, RangeUpper,
	OptionID, ParameterRole, CategoryID) VALUES
	(3101, 3, 'M', 'Mon03', 223, '4002', '603F0000', 65535, 30, 'SFAULT1', 5);
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Mask, RangeUpper,
	ParameterRole, ControlDependence, "Default") VALUES
	(3201, 3, 'C', 'SAVE', 226, '1010', '10100100', 'FFFFFFFF', 4294967295, 'DBL_SAVE_TO_EEPROM', 1, '1702257011');
-- G5 linear servo jog (test run): the jog settings the jog controls and the motor manager read by code and role (jog type
-- 0 continuous, 1 step, 2 Z phase; loop; step distance; speed; acceleration), the jog monitors (position, speed, error)
-- and the motor speed
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Precision,
	RangeUpper, RangeLower, OptionID, ParameterRole, UnitID, CategoryID, DefaultCM0, Hidden) VALUES
	(3301, 3, 'E', '0001', 330, '4301', '43000100', 0, 2, 0, 0, 'JOGTYPE', 0, 1, '0', 1),
	(3302, 3, 'E', '0002', 331, '4302', '43000200', 0, 1, 0, 0, '', 0, 1, '0', 1),
	(3303, 3, 'E', '0003', 332, '4303', '43000300', 0, 1073741823, 0, 0, 'STEPJOGDIST', 0, 1, '10000', 1),
	(3304, 3, 'E', 'STEP_JOG_SPEED', 333, '4304', '43000400', 0, 6000, 0, 0, 'STEPJOGSPEED', 5, 1, '500', 1),
	(3305, 3, 'E', 'STEP_JOG_ACCEL', 334, '4305', '43000500', 0, 10000, 0, 0, 'STEPJOGACCEL', 8, 1, '100', 1),
	(3306, 3, 'M', '0004', 335, '4306', '43000600', 0, 2147483647, -2147483648, 0, '', 0, 4, '', 1),
	(3307, 3, 'M', '0005', 336, '4307', '43000700', 0, 6000, -6000, 0, '', 5, 4, '', 1),
	(3308, 3, 'M', '0006', 337, '4308', '43000800', 0, 65535, 0, 0, '', 0, 4, '', 1),
	(3309, 3, 'M', 'Mon01', 221, '4000', '606C0000', 0, 20000, -20000, 0, 'SPD_DATA', 5, 4, '', 0);
INSERT INTO Texts (NameID, Language, Text) VALUES
	(330, 'English', 'Jog type'), (331, 'English', 'Jog loop'), (332, 'English', 'Jog step distance'),
	(333, 'English', 'Jog speed'), (334, 'English', 'Jog acceleration'), (335, 'English', 'Jog position'),
	(336, 'English', 'Jog present speed'), (337, 'English', 'Jog error');

-- SX inverter (parameter group 4): a parameter in sets A and B, and the copy-sets parameter, whose option number is
-- the copy chosen (0 = A to B)
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, RangeUpper,
	OptionID, ParameterRole, UnitID, CategoryID, DownloadOrder, DefaultCM0) VALUES
	(4001, 4, 'E', 'A020-A', 401, '1501', '35010000', 400, 0, '', 1, 1, 1, '10'),
	(4002, 4, 'E', 'A020-B', 401, '1502', '35020000', 400, 0, '', 1, 1, 2, '20'),
	(4003, 4, 'E', 'CPSET', 402, '1503', '35030000', 11, 9040, 'COPYSETS_PARAM', 0, 1, 3, '0');

INSERT INTO Options (OptionID, OptionNumber, OptionOrder, Text) VALUES
	(1, 0, 0, 'Digital operator (volume)'), (1, 1, 1, 'Control terminal'), (1, 2, 2, 'Digital operator (F001)'),
	(1, 3, 3, 'Communication'), (1, 10, 4, 'Operation function result'),
	(2, 1, 0, 'Control terminal'), (2, 2, 1, 'Digital operator'), (2, 3, 2, 'Communication'),
	(3, 0, 0, 'Forward command is counterclockwise'), (3, 1, 1, 'Forward command is clockwise'),
	(4, 0, 0, 'Position control'), (4, 1, 1, 'Speed control'), (4, 2, 2, 'Torque control'),
	(6529, 0, 0, 'FW: Forward'), (6529, 1, 1, 'RV: Reverse'), (6529, 2, 2, 'CF1: Multi-step speed 1'),
	(6529, 3, 3, 'CF2: Multi-step speed 2'), (6529, 18, 4, 'RS: Reset'), (6529, 255, 5, 'no: Not used'),
	(6508, 0, 0, 'RUN: During RUN'), (6508, 1, 1, 'FA1: Constant speed reached'), (6508, 5, 2, 'AL: Alarm signal'),
	(6508, 255, 3, 'no: Not used'),
	(20, 0, 0, 'No alarm'), (20, 1, 1, 'E01: Overcurrent'), (20, 5, 2, 'E05: Overload'), (20, 7, 3, 'E07: Overvoltage'),
	(20, 9, 4, 'E09: Undervoltage'),
	(30, 0, 0, 'No alarm'), (30, 11, 1, 'A11: Power supply undervoltage'), (30, 12, 2, 'A12: Overvoltage'),
	(30, 16, 3, 'A16: Overload'), (30, 18, 4, 'A18: Regeneration overload'),
	(9040, 0, 0, 'A to B'), (9040, 1, 1, 'A to C'), (9040, 2, 2, 'A to D'), (9040, 3, 3, 'B to A'),
	(9041, 0, 0, 'Single filter'), (9041, 1, 1, 'Two filters'), (9041, 2, 2, 'Four filters'), (9041, 3, 3, 'By direction');
INSERT INTO Help VALUES (1, 'English', 'Selects where the frequency reference comes from.');

INSERT INTO Texts (NameID, Language, Text) VALUES
	(1, 'English', 'Inverter'), (2, 'English', 'Servo'), (3, 'English', 'Europe'), (10, 'English', 'EtherCAT'), (11, 'English', 'USB'),
	(101, 'English', 'Frequency reference selection'), (102, 'English', 'RUN command selection'),
	(103, 'English', 'Base frequency'), (104, 'English', 'Maximum frequency'), (105, 'English', 'Acceleration time 1'),
	(106, 'English', 'Deceleration time 1'), (107, 'English', 'Multi-function input 1 selection'),
	(108, 'English', 'Multi-function input 2 selection'), (109, 'English', 'Multi-function input 3 selection'),
	(110, 'English', 'Multi-function input 4 selection'), (111, 'English', 'Multi-function input 5 selection'),
	(112, 'English', 'Multi-function input 6 selection'), (113, 'English', 'Multi-function input 7 selection'),
	(114, 'English', 'Multi-function output 11 selection'), (115, 'English', 'Multi-function output 12 selection'),
	(116, 'English', 'Relay output selection'), (117, 'English', 'Carrier frequency'),
	(121, 'English', 'Output frequency monitor'), (122, 'English', 'Output current monitor'),
	(123, 'English', 'Present fault monitor'), (124, 'English', 'Fault frequency monitor'), (125, 'English', 'Reset alarms'),
	(201, 'English', 'Rotation direction switching'), (202, 'English', 'Control mode selection'),
	(203, 'English', 'Inertia ratio'), (204, 'English', 'Position loop gain'), (205, 'English', 'Speed loop gain'),
	(226, 'English', 'Save to EEPROM'), (206, 'English', 'Electronic gear ratio numerator'), (207, 'English', 'Electronic gear ratio denominator'),
	(208, 'English', 'Damping filter selection'), (209, 'English', 'Damping frequency 1'), (210, 'English', 'Damping frequency 2'),
	(211, 'English', 'Damping frequency 3'), (212, 'English', 'Damping frequency 4'), (213, 'English', 'Vibration frequency'),
	(401, 'English', 'Multi-step speed reference 0'), (402, 'English', 'Copy parameter sets'),
	(221, 'English', 'Motor speed'), (222, 'English', 'Torque command'), (223, 'English', 'Present alarm'),
	(500, 'English', 'Basic settings'), (501, 'English', 'Gain'), (502, 'English', 'Inputs and outputs'),
	(503, 'English', 'Monitor'), (504, 'English', 'Alarms'), (600, 'English', 'Optimum'), (700, 'English', 'Rotary motors'),
	(301, 'English', 'Motor selection'), (302, 'English', 'Linear scale resolution'), (303, 'English', 'Pole pitch'),
	(304, 'English', 'Pole pairs'), (305, 'English', 'Moving part mass'), (306, 'English', 'Rated force'),
	(307, 'English', 'Rated RMS current'), (308, 'English', 'Peak current'), (309, 'English', 'Inductance'),
	(310, 'English', 'Resistance'), (311, 'English', 'Overspeed level'), (312, 'English', 'Drive current'),
	(313, 'English', 'Automatic gain adjustment'), (314, 'English', 'Current loop proportional gain'),
	(315, 'English', 'Current loop integral gain'), (316, 'English', 'Magnetic pole detection method'),
	(317, 'English', 'CS phase setting'), (318, 'English', 'Overload characteristic'), (319, 'English', 'External scale type'),
	(320, 'English', 'External scale direction'), (701, 'English', 'Linear motor 48 N');

-- Motors (G5): the drive's currents and the motors each current drives
CREATE TABLE DeviceCurrents (DeviceCurrentID INTEGER PRIMARY KEY, DeviceModelID INTEGER NOT NULL, Code DOUBLE NOT NULL,
	Value DOUBLE NOT NULL, INominal DOUBLE NOT NULL, IPeak DOUBLE NOT NULL, UnitID INTEGER NOT NULL);
CREATE TABLE MotorSpecifications (MotorSpecificationID INTEGER PRIMARY KEY, MotorName TEXT NOT NULL, MotorType INTEGER NOT NULL,
	INominal DOUBLE NOT NULL, IPeak DOUBLE NOT NULL, FNominal DOUBLE NOT NULL DEFAULT 0, FPeak DOUBLE NOT NULL DEFAULT 0,
	PolePitch DOUBLE NOT NULL DEFAULT 0, PolePairs INTEGER NOT NULL, Mass DOUBLE NOT NULL, RMSCurrent DOUBLE NOT NULL,
	PeakAbsoluteCurrent DOUBLE NOT NULL, Inductance DOUBLE NOT NULL, Resistance DOUBLE NOT NULL, OverloadCurve DOUBLE NOT NULL,
	ProportionalGain INTEGER, IntegralGain INTEGER, OvervelocityLevel DOUBLE NOT NULL);
-- Code is the motor's MotorAvailability, NameID its caption.
CREATE TABLE DeviceMotors (DeviceCurrentID INTEGER NOT NULL, MotorSpecificationID INTEGER NOT NULL, Code INTEGER NOT NULL,
	NameID INTEGER NOT NULL);
CREATE TABLE MotorData (DataType INTEGER NOT NULL, SeriesName TEXT NOT NULL, Code TEXT NOT NULL DEFAULT '', NameID INTEGER NOT NULL DEFAULT 0,
	Description TEXT NOT NULL DEFAULT '', TemplateName TEXT NOT NULL DEFAULT '', AbsoluteEncoder BOOLEAN NOT NULL DEFAULT 0);
INSERT INTO DeviceCurrents VALUES (1, 200, 1.0, 1.0, 1.1, 3.3, 6), (2, 300, 1.0, 1.0, 1.1, 3.3, 6);
INSERT INTO MotorSpecifications (MotorSpecificationID, MotorName, MotorType, INominal, IPeak, PolePairs, Mass, RMSCurrent,
	PeakAbsoluteCurrent, Inductance, Resistance, OverloadCurve, OvervelocityLevel) VALUES
	(1, 'Rotary motor 100 W 3000 r/min', 0, 1.1, 3.3, 5, 0.5, 1.1, 4.7, 0.0066, 2.3, 115, 6000);
-- MotorType 1 is linear (FNominal in N, PolePitch in mm).
INSERT INTO MotorSpecifications (MotorSpecificationID, MotorName, MotorType, INominal, IPeak, FNominal, FPeak, PolePitch, PolePairs,
	Mass, RMSCurrent, PeakAbsoluteCurrent, Inductance, Resistance, OverloadCurve, OvervelocityLevel) VALUES
	(2, 'Linear motor 48 N', 1, 1.1, 3.3, 48, 144, 24, 1, 0.3, 1.1, 3.3, 4.5, 5.2, 115, 3000);
INSERT INTO DeviceMotors VALUES (1, 1, 2, 600), (2, 2, 2, 701);
INSERT INTO MotorData (DataType, SeriesName, NameID, TemplateName) VALUES (0, 'Rotary', 700, ''), (1, 'Rotary', 700, 'Rotary');

-- Drive programming (MX2, function block group 1) and the extension texts
CREATE TABLE FunctionBlockCommands (FunctionBlockCommandId INTEGER NOT NULL, FunctionBlockGroupId INTEGER NOT NULL, Code TEXT NOT NULL,
	FuncBlockNameID INTEGER NOT NULL, HelpNameID INTEGER NOT NULL, CategoryNameID INTEGER NOT NULL, OperatorDisplay TEXT NOT NULL,
	VariationContext TEXT NOT NULL DEFAULT '', Token TEXT, Snippet TEXT, Autocomplete TEXT, IndentationProperty INTEGER,
	Image BLOB, SmallImage BLOB, Length INTEGER NOT NULL, Type INTEGER NOT NULL, Command INTEGER NOT NULL,
	PRIMARY KEY (FunctionBlockCommandId, FunctionBlockGroupId));
CREATE TABLE FunctionBlockArguments (FunctionBlockCommandId INTEGER NOT NULL, FunctionBlockGroupId INTEGER NOT NULL,
	ArgumentNumber INTEGER, Code TEXT NOT NULL, NameID INTEGER NOT NULL, CategoryName INTEGER NOT NULL, UnitID INTEGER NOT NULL DEFAULT 0,
	RangeLower DOUBLE NOT NULL, RangeUpper DOUBLE NOT NULL, BitLength INTEGER NOT NULL, BitOffset INTEGER NOT NULL DEFAULT 0,
	Visible BOOLEAN NOT NULL DEFAULT 1, Type INTEGER NOT NULL, Role TEXT, "Default" DOUBLE NOT NULL DEFAULT 0, OptionID INTEGER);
-- TableName is an ExtTableName; Language a Languages.LanguageFieldID.
CREATE TABLE ExtTexts (TableName TEXT NOT NULL, TextID INTEGER NOT NULL, Language TEXT NOT NULL, Text TEXT NOT NULL,
	PRIMARY KEY (TableName, TextID, Language));
-- Type is a BlockType (31 Entry, 22 End, 52 Label, 87 Time, 1 Add, 49 Jump); Token is the text editor's word for the
-- block; Length is in bits. Argument Type is a BlockArgumentType (7 Constant, 17 Input, 3 BlockNew, 21 LabelNumber).
-- Every block starts with a hidden 8-bit operation code (its Default), as the code generator writes only arguments.
INSERT INTO FunctionBlockCommands (FunctionBlockCommandId, FunctionBlockGroupId, Code, FuncBlockNameID, HelpNameID, CategoryNameID,
	OperatorDisplay, Token, Snippet, Autocomplete, Length, Type, Command) VALUES
	(1, 1, 'entry', 1, 2, 3, 'entry', 'Entry', 'entry', 'entry', 16, 31, 1),
	(2, 1, 'end', 4, 5, 3, 'end', 'End', 'end', 'end', 16, 22, 2),
	(3, 1, 'wait', 6, 7, 8, 'wait', 'WaitTime', 'wait 0', 'wait', 32, 87, 3),
	(4, 1, 'label', 9, 10, 3, ':', 'Label', ':', ':', 16, 52, 4),
	(5, 1, 'add', 11, 12, 13, '+', '+', 'u(00) := u(00) + 0', '+', 64, 1, 5),
	(6, 1, 'goto', 14, 15, 3, 'goto', 'GoTo', 'goto', 'goto', 32, 49, 6);
INSERT INTO FunctionBlockArguments (FunctionBlockCommandId, FunctionBlockGroupId, ArgumentNumber, Code, NameID, CategoryName, UnitID,
	RangeLower, RangeUpper, BitLength, BitOffset, Visible, Type, "Default", OptionID) VALUES
	(1, 1, 0, 'code', 3, 4, 0, 0, 255, 8, 0, 0, 7, 1, NULL),
	(2, 1, 0, 'code', 3, 4, 0, 0, 255, 8, 0, 0, 7, 2, NULL),
	(3, 1, 0, 'code', 3, 4, 0, 0, 255, 8, 0, 0, 7, 3, NULL),
	(3, 1, 1, 'time', 1, 2, 8, 0, 65535, 16, 16, 1, 7, 0, NULL),
	(4, 1, 0, 'code', 3, 4, 0, 0, 255, 8, 0, 0, 7, 4, NULL),
	(4, 1, 1, 'number', 5, 4, 0, 0, 255, 8, 8, 0, 21, 0, NULL),
	(5, 1, 0, 'code', 3, 4, 0, 0, 255, 8, 0, 0, 7, 5, NULL),
	(5, 1, 1, 'target', 6, 7, 0, 0, 65535, 16, 16, 1, 17, 0, 40),
	(5, 1, 2, 'left', 8, 7, 0, 0, 65535, 16, 32, 1, 17, 0, 40),
	(5, 1, 3, 'right', 9, 7, 0, 0, 65535, 16, 48, 1, 17, 0, 40),
	(6, 1, 0, 'code', 3, 4, 0, 0, 255, 8, 0, 0, 7, 6, NULL),
	(6, 1, 1, 'destination', 10, 4, 0, 0, 65535, 16, 16, 0, 3, 0, NULL);
-- The program's user variables (arguments with OptionID 40); the name before the colon is the text editor's word.
INSERT INTO Options (OptionID, OptionNumber, OptionOrder, Text) VALUES
	(40, 0, 0, 'u(00): User variable 0'), (40, 1, 1, 'u(01): User variable 1'), (40, 2, 2, 'u(02): User variable 2'),
	(40, 3, 3, 'u(03): User variable 3');
-- Unit 0 is "no unit".
INSERT INTO Units (UnitID, Text) VALUES (0, '');
INSERT INTO ExtTexts VALUES
	('FunctionBlocks', 1, 'English', 'Program start'), ('FunctionBlocksHelp', 2, 'English', 'Starts the program.'),
	('FunctionBlocks', 3, 'English', 'Program control'), ('FunctionBlocks', 4, 'English', 'Program end'),
	('FunctionBlocksHelp', 5, 'English', 'Ends the program.'), ('FunctionBlocks', 6, 'English', 'Wait'),
	('FunctionBlocksHelp', 7, 'English', 'Waits for the given time.'), ('FunctionBlocks', 8, 'English', 'Timers'),
	('FunctionBlocks', 9, 'English', 'Label'), ('FunctionBlocksHelp', 10, 'English', 'Marks a place to jump to.'),
	('FunctionBlocks', 11, 'English', 'Addition'), ('FunctionBlocksHelp', 12, 'English', 'Sets the target to the sum of two values.'),
	('FunctionBlocks', 13, 'English', 'Arithmetic'), ('FunctionBlocks', 14, 'English', 'Go to'),
	('FunctionBlocksHelp', 15, 'English', 'Jumps to a label.'),
	('FunctionBlockCategory', 1, 'English', 'Waiting time'), ('FunctionBlockCategory', 2, 'English', 'Time'),
	('FunctionBlockCategory', 3, 'English', 'Operation code'), ('FunctionBlockCategory', 4, 'English', 'Internal'),
	('FunctionBlockCategory', 5, 'English', 'Label number'), ('FunctionBlockCategory', 6, 'English', 'Target'),
	('FunctionBlockCategory', 7, 'English', 'Variables'), ('FunctionBlockCategory', 8, 'English', 'First value'),
	('FunctionBlockCategory', 9, 'English', 'Second value'), ('FunctionBlockCategory', 10, 'English', 'Destination');

-- G5 data trace (parameter group 2): the four channels (monitors, role DTRACET) show the signal their DTRACETVAL
-- setting selects (SignalRole = that setting's channel role); the settings travel to the drive in the trace objects
-- (complete access), not as parameters. Signals: 0 motor speed, 4 torque command. The sampling period is DTRACEG_SAMPLING
-- times the default of CYCLEC in microseconds.
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, RangeUpper, OptionID,
	ParameterRole, ControlDependence, "Default") VALUES
	(2301, 2, 'C', 'DTRACETVAL1', 241, '', 4, 50, 'DTRACETVAL,DTRACEG_CH0DATASEL', 1, '0'),
	(2302, 2, 'C', 'DTRACETVAL2', 242, '', 4, 50, 'DTRACETVAL,DTRACEG_CH1DATASEL', 1, '4'),
	(2303, 2, 'C', 'DTRACETVAL3', 243, '', 4, 50, 'DTRACETVAL,DTRACEG_CH2DATASEL', 1, '0'),
	(2304, 2, 'C', 'DTRACETVAL4', 244, '', 4, 50, 'DTRACETVAL,DTRACEG_CH3DATASEL', 1, '4'),
	(2305, 2, 'C', 'DTRACEG_SAMPLING', 245, '', 1000, 0, 'DTRACEG_SAMPLING', 1, '1'),
	(2306, 2, 'C', 'CYCLEC', 246, '', 1000, 0, 'CYCLEC', 1, '125'),
	(2307, 2, 'C', 'DTRACEG_TRGPOS', 247, '', 100, 0, 'DTRACEG_TRGPOS', 1, '0'),
	(2308, 2, 'C', 'DTRACEG_TRGMULTI', 248, '', 1, 0, 'DTRACEG_TRGMULTI', 1, '0'),
	(2309, 2, 'C', 'DTRACEG_TRGSET', 249, '', 255, 0, 'DTRACEG_TRGSET', 1, '0'),
	(2310, 2, 'C', 'DTRACEG_TRGFILTER', 250, '', 255, 0, 'DTRACEG_TRGFILTER', 1, '0'),
	(2311, 2, 'C', 'DTRACEG_TRGLEVEL', 251, '', 20000, 0, 'DTRACEG_TRGLEVEL', 1, '0'),
	(2312, 2, 'C', 'DTRACEG_TRGLEVELIO', 252, '', 1, 0, 'DTRACEG_TRGLEVELIO', 1, '0'),
	(2313, 2, 'C', 'DTRACEG_TRGSLOPE', 253, '', 1, 0, 'DTRACEG_TRGSLOPE', 1, '0'),
	(2314, 2, 'C', 'DTRACEG_TRGSET2', 249, '', 255, 0, 'DTRACEG_TRGSET2', 1, '0'),
	(2315, 2, 'C', 'DTRACEG_TRGFILTER2', 250, '', 255, 0, 'DTRACEG_TRGFILTER2', 1, '0'),
	(2316, 2, 'C', 'DTRACEG_TRGLEVEL2', 251, '', 20000, 0, 'DTRACEG_TRGLEVEL2', 1, '0'),
	(2317, 2, 'C', 'DTRACEG_TRGLEVELIO2', 252, '', 1, 0, 'DTRACEG_TRGLEVELIO2', 1, '0'),
	(2318, 2, 'C', 'DTRACEG_TRGSLOPE2', 253, '', 1, 0, 'DTRACEG_TRGSLOPE2', 1, '0');
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, ParameterRole, SignalRole) VALUES
	(2321, 2, 'M', 'DTRACET0', 241, '', 'DTRACET', 'DTRACEG_CH0DATASEL'),
	(2322, 2, 'M', 'DTRACET1', 242, '', 'DTRACET', 'DTRACEG_CH1DATASEL'),
	(2323, 2, 'M', 'DTRACET2', 243, '', 'DTRACET', 'DTRACEG_CH2DATASEL'),
	(2324, 2, 'M', 'DTRACET3', 244, '', 'DTRACET', 'DTRACEG_CH3DATASEL');
INSERT INTO Options (OptionID, OptionNumber, OptionOrder, Text) VALUES (50, 0, 0, 'Motor speed'), (50, 4, 1, 'Torque command');
INSERT INTO Texts (NameID, Language, Text) VALUES
	(241, 'English', 'Channel 1'), (242, 'English', 'Channel 2'), (243, 'English', 'Channel 3'), (244, 'English', 'Channel 4'),
	(245, 'English', 'Sampling'), (246, 'English', 'Sampling cycle'), (247, 'English', 'Trigger position'),
	(248, 'English', 'Trigger conditions'), (249, 'English', 'Trigger signal'), (250, 'English', 'Trigger filter'),
	(251, 'English', 'Trigger level'), (252, 'English', 'Trigger I/O level'), (253, 'English', 'Trigger slope');

-- Drive programming of the MX2 (parameter group 1): the user parameters P100-P131 (16 bits) and the internal user
-- variables UL00-UL07 (32 bits) are the program's variables (FBVAR) and initial values in its header (FBPARAM, 96
-- bytes from 0x60).
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, RangeUpper, RangeLower, Mask,
	ParameterRole, CategoryID, DefaultCM0)
	WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 31)
	SELECT 5000 + i, 1, 'E', printf('P%d', 100 + i), 0, printf('%04X', 0x1666 + i), 65535, 0, 'FFFF', 'FBPARAM,FBVAR', 1, '0' FROM n
	UNION ALL SELECT 5100 + i, 1, 'E', printf('UL%02d', i), 0, printf('%04X', 0x1700 + 2 * i), 2147483647, -2147483648, 'FFFFFFFF',
		'FBPARAM,FBVAR', 1, '0' FROM n WHERE i < 8;
-- The code parser (decompile) finds a block by its operation code (argument type 29 StringOperationCode), ends a task
-- at EndProgram (25) and resolves a goto from its byte offset (Address, role FB_H_ADDRESS1) to the hidden destination
-- block (role FB_H_DESTBLOCK1, no bits of its own).
UPDATE FunctionBlockArguments SET Type = 29 WHERE FunctionBlockGroupId = 1 AND Code = 'code';
UPDATE FunctionBlockCommands SET Type = 25 WHERE FunctionBlockGroupId = 1 AND Code = 'end';
UPDATE FunctionBlockArguments SET Role = 'FB_H_DESTBLOCK1', BitLength = 0 WHERE FunctionBlockGroupId = 1 AND Code = 'destination';
INSERT INTO FunctionBlockArguments (FunctionBlockCommandId, FunctionBlockGroupId, ArgumentNumber, Code, NameID, CategoryName,
	RangeLower, RangeUpper, BitLength, BitOffset, Visible, Type, Role) VALUES (6, 1, 2, 'address', 10, 4, 0, 65535, 16, 16, 0, 1, 'FB_H_ADDRESS1');

-- G5 auto-tuning wizard: the tuning start option the jog profile lists, the basic gains it tunes
INSERT INTO Options (OptionID, OptionNumber, OptionOrder, Text) VALUES (61, 0, 0, 'Start option 0'), (61, 1, 1, 'Start option 1');
INSERT INTO Texts (NameID, Language, Text) VALUES (341, 'English', 'Tuning start option');
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, RangeUpper, OptionID,
	CategoryID, "Default") VALUES (2401, 2, 'E', 'TUNE01', 341, '4F01', '4F010000', 1, 61, 1, '0');
UPDATE Parameters SET ParameterRole = 'TUNE_BASIC_GAIN' WHERE ParameterGroupID = 2 AND ParameterCode IN ('Pn100', 'Pn101');

-- Drive programs of the MX2 over its USB port (Modbus registers, parameter group 1): the program bytecode (role FBCODE,
-- two bytes a register, low byte first; 3072 registers hold the largest program, 6144 bytes) and the run switch
-- (FBSTART, 1 runs the program).
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, RangeUpper, Mask, ParameterRole,
	DefaultCM0)
	WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 3071)
	SELECT 60000 + i, 1, 'E', printf('FBCODE%04d', i), 0, printf('%04X', 0x4000 + i), 65535, 'FFFF', 'FBCODE', '0' FROM n;
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, RangeUpper, ParameterRole,
	ControlDependence, "Default") VALUES (63100, 1, 'C', 'FBSTART', 960, '3F00', 1, 'FBSTART', 1, '0');
INSERT INTO Texts (NameID, Language, Text) VALUES (960, 'English', 'Drive program run');

-- G5 alarm history (parameter group 2): the diagnosis history object 10F3 holds the newest message's subindex (:02) and
-- the 14 messages of 16 bytes from subindex 6 (complete access), whose first byte is the alarm code; ALARMHISTORY1..14
-- name the history rows (alarm texts of option 30).
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, RangeUpper,
	RangeLower, OptionID, ParameterRole, CategoryID, DefaultCM0, Hidden) VALUES
	(2501, 2, 'M', 'ALMNEW', 230, '10F3', '10F30200', 19, 6, 0, 'NEWESTMSG_ALARM', 5, '6', 1),
	(2502, 2, 'M', 'ALMDATA', 231, '10F3', '10F30600', 19, 6, 0, 'READ_ALARM_DATA', 5, '', 1);
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, RangeUpper, OptionID,
	ParameterRole, CategoryID, Hidden)
	WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 14)
	SELECT 2510 + i, 2, 'M', printf('ALMHIS%02d', i), 232, '', 65535, 30, 'ALARMHISTORY' || i, 5, 1 FROM n;
INSERT INTO Texts (NameID, Language, Text) VALUES (230, 'English', 'Newest alarm history entry'),
	(231, 'English', 'Alarm history data'), (232, 'English', 'Alarm history');
-- The alarm information objects (complete access; ALARMOCCURRENCY and ALARMLIFE give the Alarms view its columns): the
-- history's occurrence times (hours, two bytes an alarm), the life information (its first field the power-on time, four
-- bytes) and the incidental information, which the configuration written first selects (its first field the motor speed
-- at the alarm).
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Mask, RangeUpper,
	RangeLower, ParameterRole, UnitID, CategoryID, Hidden) VALUES
	(2503, 2, 'M', 'ALMTIME', 233, '4F20', '4F200100', 'FFFF', 65535, 0, 'READ_ALARM_OCCURRENCE_TIME,ALARMOCCURRENCY', 11, 5, 1),
	(2504, 2, 'M', 'ALMLIFE', 234, '4F21', '4F210100', 'FFFF', 65535, 0, 'READ_LIFE_ALARM,ALARMLIFE', 0, 5, 1),
	(2505, 2, 'M', 'ALMINC', 235, '4F22', '4F220100', 'FFFF', 65535, 0, 'READ_INCIDENTAL_INFO_ALARM', 0, 5, 1),
	(2507, 2, 'M', 'LIFE01', 237, '', '', 'FFFFFFFF', 2147483647, 0, 'LOW_LIFE_INFO_1,HIGH_LIFE_INFO_1', 11, 5, 1),
	(2508, 2, 'M', 'INC01', 238, '', '', 'FFFF', 20000, -20000, 'LOW_INCIDENTAL_ERROR_1', 5, 5, 1);
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, RangeUpper,
	ParameterRole, ControlDependence, "Default") VALUES
	(2506, 2, 'C', 'ALMINCCFG', 236, '4F23', '4F230000', 65535, 'CONFIG_INCIDENTAL_LIFE_ALARM', 1, '0');
INSERT INTO Units (UnitID, Text) VALUES (11, 'h');
INSERT INTO Texts (NameID, Language, Text) VALUES (233, 'English', 'Alarm occurrence times'), (234, 'English', 'Life information'),
	(235, 'English', 'Incidental information'), (236, 'English', 'Incidental information selection'),
	(237, 'English', 'Power-on time'), (238, 'English', 'Motor speed at the alarm');

-- G5 auto-tuning (parameter group 2): the settings sent with the tuning command (trials, positioning tolerance,
-- oscillation detection, load ratio) and the criteria (allowable overshoot, vibration, settling time), the mode Pn002
-- and rigidity Pn003 the mechanical system sets, and the inertia ratio; the 34 values the drive reports each poll (role AUTOTUNESTATUSn, TUNn, little-endian at
-- their mask width: 0 trial, 1 settling time, 8-11 command and motor speed peaks, 12-13 torque peaks, 16 estimated
-- inertia, 26-33 the parameters whose objects the command names: Pn003, Pn004, Pn607, Pn213-Pn220) and the overshoot
-- the program works out from them (the monitoring page names a peak pair by its text before the parenthesis).
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, RangeUpper,
	RangeLower, OptionID, ParameterRole, UnitID, CategoryID, DefaultCM0) VALUES
	(2402, 2, 'E', 'TUNE02', 342, '4F02', '4F020000', 10, 1, 0, '', 0, 1, '3'),
	(2403, 2, 'E', 'TUNE03', 343, '4F03', '4F030000', 32767, 0, 0, '', 0, 1, '10'),
	(2404, 2, 'E', 'TUNE04', 344, '4F04', '4F040000', 1, 0, 0, '', 0, 1, '0'),
	(2405, 2, 'E', 'TUNE05', 345, '4F05', '4F050000', 3000, 0, 0, '', 3, 1, '250'),
	(2406, 2, 'E', 'TUNE06', 346, '4F06', '4F060000', 100, 0, 0, '', 3, 1, '10'),
	(2407, 2, 'E', 'TUNE07', 347, '4F07', '4F070000', 100, 0, 0, '', 3, 1, '10'),
	(2408, 2, 'E', 'TUNE08', 348, '4F08', '4F080000', 1000, 0, 0, '', 8, 1, '100'),
	(2409, 2, 'E', 'Pn003', 349, '0003', '30030000', 31, 0, 0, '', 0, 2, '13'),
	(2410, 2, 'E', 'Pn002', 340, '0002', '30020000', 6, 0, 0, '', 0, 2, '1');
UPDATE Parameters SET ParameterRole = 'TUNE_INERTIA' WHERE ParameterID = 2003;
-- Trials run while the start option is not 0 (0 only monitors); the jog profile's application motion takes the first
-- option listed.
UPDATE Parameters SET DefaultCM0 = '1' WHERE ParameterID = 2401;
UPDATE Options SET OptionOrder = 1 - OptionOrder, Text = CASE OptionNumber WHEN 0 THEN 'Monitoring only' ELSE 'Trials on each move' END
	WHERE OptionID = 61;
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, Mask, RangeUpper, RangeLower,
	ParameterRole, UnitID, CategoryID, Hidden)
	WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 28)
	SELECT 2600 + i, 2, 'M', printf('TUN%02d', i), 350 + i, '', 'FFFF',
		CASE WHEN i BETWEEN 8 AND 13 THEN 32767 ELSE 65535 END, CASE WHEN i BETWEEN 8 AND 13 THEN -32768 ELSE 0 END,
		'AUTOTUNESTATUS' || i, CASE WHEN i = 1 THEN 8 WHEN i BETWEEN 8 AND 11 THEN 5 WHEN i IN (12, 13, 16) THEN 3 ELSE 0 END, 4, 1
	FROM n WHERE i <> 21;
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, Precision, RangeUpper, UnitID,
	CategoryID) VALUES (2629, 2, 'M', 'TUNOVERSHOOT', 379, '', 1, 1000, 3, 4);
-- The values the monitoring pages keep of each trial (role AUTOTUNESTATUSMON): trial, settling time, rigidity, overshoot.
UPDATE Parameters SET ParameterRole = ltrim(ParameterRole || ',AUTOTUNESTATUSMON', ',') WHERE ParameterID IN (2600, 2601, 2626, 2629);
INSERT INTO Texts (NameID, Language, Text)
	WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 28)
	SELECT 350 + i, 'English', CASE i WHEN 0 THEN 'Trial number' WHEN 1 THEN 'Settling time' WHEN 8 THEN 'Command speed (maximum)'
		WHEN 9 THEN 'Command speed (minimum)' WHEN 10 THEN 'Motor speed (maximum)' WHEN 11 THEN 'Motor speed (minimum)'
		WHEN 12 THEN 'Torque (maximum)' WHEN 13 THEN 'Torque (minimum)' WHEN 16 THEN 'Estimated inertia ratio'
		WHEN 26 THEN 'Tuned rigidity' WHEN 27 THEN 'Tuned inertia ratio' ELSE 'Auto-tuning result ' || i END FROM n WHERE i <> 21;
INSERT INTO Texts (NameID, Language, Text) VALUES (342, 'English', 'Number of trials'),
	(343, 'English', 'Positioning tolerance'), (344, 'English', 'Automatic oscillation detection'),
	(345, 'English', 'Load ratio'), (346, 'English', 'Allowable overshoot'), (347, 'English', 'Allowable vibration'),
	(348, 'English', 'Settling time target'), (349, 'English', 'Machine rigidity'),
	(340, 'English', 'Real-time auto-tuning mode'), (379, 'English', 'Overshoot');

-- G5 jog (test run, parameter group 2): the jog settings and monitors the motor manager reads, as on the linear G5,
-- and the motor speed
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Precision,
	RangeUpper, RangeLower, OptionID, ParameterRole, UnitID, CategoryID, DefaultCM0, Hidden)
	SELECT ParameterID - 600, 2, Kind, ParameterCode, NameID, Address, DVNetAddress, Precision, RangeUpper, RangeLower, OptionID,
		ParameterRole, UnitID, CategoryID, DefaultCM0, Hidden FROM Parameters WHERE ParameterID BETWEEN 3301 AND 3308;
UPDATE Parameters SET ParameterRole = 'SPD_DATA' WHERE ParameterID = 2101;

-- G5 FFT (parameter group 2): the gain and phase channels (role FFTMON; ISREF the reference ones), the white-noise
-- settings sent to 4304:01 (sampling rate, amplitude, offset, samples), the smoothing and the cycle of the frequency
-- axis (microseconds), the blocks of 64 samples read (FFT_READ_DATABL's maximum) and the block to read (4309:01) before
-- each read of 420A:01.
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, ParameterRole, UnitID) VALUES
	(2801, 2, 'M', 'FFTMON1', 380, '', 'FFTMON,FFT_GAIN', 9), (2802, 2, 'M', 'FFTMON2', 381, '', 'FFTMON,FFT_PHASE', 10),
	(2803, 2, 'M', 'FFTMON1REF', 382, '', 'FFTMON,FFT_GAINREF,ISREF', 9),
	(2804, 2, 'M', 'FFTMON2REF', 383, '', 'FFTMON,FFT_PHASEREF,ISREF', 10);
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, RangeUpper,
	RangeLower, ParameterRole, UnitID, ControlDependence, "Default") VALUES
	(2811, 2, 'C', 'FFT_SAMPLINGRATE', 384, '', '', 7, 0, 'FFT_SAMPLINGRATE,FFTCTRL', 0, 1, '0'),
	(2812, 2, 'C', 'FFT_AMPLITUDE', 385, '', '', 300, 1, 'FFT_AMPLITUDE,FFTCTRL', 3, 1, '15'),
	(2813, 2, 'C', 'FFT_OFFSET', 386, '', '', 100, -100, 'FFT_OFFSET,FFTCTRL', 3, 1, '0'),
	(2814, 2, 'C', 'FFT_SMOOTHING', 387, '', '', 10, 1, 'FFTCTRL', 0, 1, '1'),
	(2815, 2, 'C', 'CYCLECFFT', 246, '', '', 1000, 0, 'FFTCTRL', 0, 1, '125'),
	(2816, 2, 'C', 'FFT_SAMPLINGDATASETS', 388, '', '', 1024, 1024, 'FFT_SAMPLINGDATASETS', 0, 1, '1024'),
	(2817, 2, 'C', 'FFT_READ_DATABL', 389, '', '', 16, 0, 'FFT_READ_DATABL', 0, 1, '0'),
	(2818, 2, 'C', 'FFT_TRANSFER_BLOCK', 389, '4309', '43090100', 15, 0, 'FFT_TRANSFER_BLOCK', 0, 1, '0');
INSERT INTO Units (UnitID, Text) VALUES (9, 'dB'), (10, 'deg');
INSERT INTO Texts (NameID, Language, Text) VALUES (380, 'English', 'Gain'), (381, 'English', 'Phase'),
	(382, 'English', 'Gain (reference)'), (383, 'English', 'Phase (reference)'), (384, 'English', 'Sampling rate'),
	(385, 'English', 'Excitation amplitude'), (386, 'English', 'Excitation offset'), (387, 'English', 'Smoothing'),
	(388, 'English', 'Samples'), (389, 'English', 'Data block');

-- G5 data trace: the general grid finds the sampling by code SMPTMS, the trigger grid and the auto-tuning's trace page
-- the triggers by role DTRACETRG and their codes, the sampling among the trace controls (DTRACECTRL)
UPDATE Parameters SET ParameterCode = 'SMPTMS', ParameterRole = 'DTRACEG_SAMPLING,DTRACECTRL' WHERE ParameterID = 2305;
UPDATE Parameters SET ParameterRole = ParameterRole || ',DTRACETRG', ParameterCode = CASE ParameterID WHEN 2307 THEN 'TRGPOS'
	WHEN 2308 THEN 'TRGCOMBINATION' WHEN 2309 THEN 'TRGC1SEL' WHEN 2310 THEN 'TRG1_FILTER' WHEN 2311 THEN 'TRGC2'
	WHEN 2312 THEN 'TRGC2IO' WHEN 2313 THEN 'TRGSLOPE' WHEN 2314 THEN 'TRG2C1SEL' WHEN 2315 THEN 'TRG2_FILTER'
	WHEN 2316 THEN 'TRG2C2' WHEN 2317 THEN 'TRG2C2IO' ELSE 'TRG2SLOPE' END WHERE ParameterID BETWEEN 2307 AND 2318;

-- MX2 (parameter group 1) and SX (group 4): the commit after each written parameter, as on the G5. MX2: the inverter mode
-- the drive is in (d060: 0 induction motor heavy duty, 1 normal duty, 2 high frequency, 3 permanent magnet), the
-- document's (1 low frequency, 2 high frequency, 3 permanent magnet) and its duty (b049, whose options name the modes).
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Mask, RangeUpper,
	ParameterRole, ControlDependence, "Default") VALUES
	(1202, 1, 'C', 'SAVE', 226, '1010', '10100100', 'FFFFFFFF', 4294967295, 'DBL_SAVE_TO_EEPROM', 1, '1702257011'),
	(1203, 1, 'C', 'DOCIM', 127, '', '', 'FFFF', 3, 'DOC_INVERTER_MODE', 1, '1'),
	(4101, 4, 'C', 'SAVE', 226, '1010', '10100100', 'FFFFFFFF', 4294967295, 'DBL_SAVE_TO_EEPROM', 1, '1702257011');
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, RangeUpper,
	OptionID, ParameterRole, CategoryID, DefaultCM0) VALUES
	(1105, 1, 'M', 'd060', 126, '1057', '20570000', 3, 21, 'DRIVE_INVERTER_MODE', 4, ''),
	(1018, 1, 'E', 'b049', 128, '1349', '33490000', 1, 21, 'DUTYSELECTOR', 1, '0');
INSERT INTO Options (OptionID, OptionNumber, OptionOrder, Text) VALUES (21, 0, 0, 'Heavy duty'), (21, 1, 1, 'Normal duty'),
	(21, 2, 2, 'High frequency'), (21, 3, 3, 'Permanent magnet motor');
INSERT INTO Texts (NameID, Language, Text) VALUES (126, 'English', 'Inverter mode monitor'),
	(127, 'English', 'Document inverter mode'), (128, 'English', 'Dual rating selection');
-- MX2 alarm history clear (parameter group 1): the initialization selection b084 (1 clears the alarm history) and the
-- initialization trigger b180 (1 runs it).
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, RangeUpper,
	ParameterRole, ControlDependence, "Default") VALUES
	(1204, 1, 'C', 'b084', 129, '1354', '33540000', 4, 'INITIALIZATION_MODE2', 1, '0'),
	(1205, 1, 'C', 'b180', 130, '13B4', '33B40000', 1, 'INITIALIZATION_RUN', 1, '0');
INSERT INTO Texts (NameID, Language, Text) VALUES (129, 'English', 'Initialization selection'),
	(130, 'English', 'Initialization trigger');

-- G5 status and absolute-encoder monitors: the status manager serves the G5 over NEX (G5Nex, 80), the encoder manager
-- over EtherCAT (EtherCat, 64, through the FINS tunnel as EtherCat_Tcp_MPI, with its alarms for the encoder's battery
-- alarm clear); FuncID 11 is the encoder. Status: the
-- digital inputs object 60FD:00 and its bits. Encoder: its monitor object (complete access: the encoder id, status,
-- one-turn and multi-turn data) and the clear-encoder object.
INSERT INTO Connections (ConnectionID, DeviceModelID, VariationGroupID, CodeID, NameID, ConfigString, FuncGroupID,
	DeviceCommsName, DeviceCommsProperties) VALUES
	(6, 200, 20, 64, 12, '[ADDRESS]SUNIT:1;IPADDR:127.0.0.1;[DRVR]PORT:9600;', 5, 'R88D-KN01H-ECT', '[CXDBL]ProductCode:200'),
	(7, 200, 20, 80, 13, '[ADDRESS]SUNIT:1;IPADDR:127.0.0.1;[DRVR]PORT:9600;', 6, 'R88D-KN01H-ECT', '[CXDBL]ProductCode:200');
INSERT INTO DeviceFunctions (FuncGroupID, FuncID) VALUES (5, 1), (5, 5), (5, 11), (6, 1), (6, 4);
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Mask, RangeUpper,
	ParameterRole, CategoryID, Hidden) VALUES
	(2901, 2, 'M', 'Mon04', 390, '', '60FD0000', 'FFFFFFFF', 4294967295, 'DIGITALIO_MONITOR', 4, 0),
	(2902, 2, 'M', 'DI_NOT', 391, '', '', '00000001', 1, 'DIGITALINPUTS', 4, 1),
	(2903, 2, 'M', 'DI_POT', 392, '', '', '00000002', 1, 'DIGITALINPUTS', 4, 1),
	(2904, 2, 'M', 'DI_HOME', 393, '', '', '00000004', 1, 'DIGITALINPUTS', 4, 1),
	(2911, 2, 'M', 'ENCMON', 394, '', '420C0100', 'FFFF', 65535, 'ABS_ENCODER_MONITOR', 4, 1),
	(2912, 2, 'M', 'ENC_ID', 395, '', '', 'FFFF', 65535, 'ENCODER_PARAMS,GENC_ID', 4, 1),
	(2913, 2, 'M', 'ENC_BATT', 396, '', '', '0001', 1, 'ENCODER_PARAMS,GENC_STATUS', 4, 1),
	(2914, 2, 'M', 'ENC_ONETURN', 397, '', '', 'FFFFFF', 16777215, 'ENCODER_PARAMS,GENC_STU_DATA', 4, 1),
	(2915, 2, 'M', 'ENC_MULTITURN', 398, '', '', 'FFFF', 65535, 'ENCODER_PARAMS,GENC_MTU_DATA', 4, 1);
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, RangeUpper,
	ParameterRole, ControlDependence, "Default") VALUES (2916, 2, 'C', 'CLRENC', 399, '430C', '430C0100', 1, 'CLEAR_ENCODER', 1, '1');
INSERT INTO Texts (NameID, Language, Text) VALUES (12, 'English', 'EtherCAT (absolute encoder)'), (13, 'English', 'EtherCAT over NEX'),
	(390, 'English', 'Digital inputs'), (391, 'English', 'Negative drive prohibition'), (392, 'English', 'Positive drive prohibition'),
	(393, 'English', 'Origin proximity'), (394, 'English', 'Absolute encoder monitor'), (395, 'English', 'Encoder ID'),
	(396, 'English', 'Battery alarm'), (397, 'English', 'One-turn data'), (398, 'English', 'Multi-turn data'),
	(399, 'English', 'Clear encoder');

-- G5 auto-tuning's function pages (parameter group 2): the parameters each page tunes, by role. Following error
-- (TUNE_FE): the position loop gain and the speed feed-forward; load vibration (TUNE_VIBRATION): the damping filters;
-- resonance (TUNE_RESONANCE): notch filter 1; external disturbance (TUNE_DISTURBANCE): the disturbance observer;
-- friction and gravity (TUNE_FRICTION): the torque offsets; two gains (TUNE_2G): the second gains, and the gain
-- switching mode of the control mode Pn001 (CONTROL_PAR) selects, TUNE_2GPC0 position, 1 speed, 2 torque; position
-- command (TUNE_FILTER_POS): the position command filter.
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Precision,
	RangeUpper, RangeLower, OptionID, ParameterRole, UnitID, CategoryID, DownloadOrder, DefaultCM0) VALUES
	(2013, 2, 'E', 'Pn105', 254, '0105', '31050000', 1, 3000, 0, 0, 'TUNE_2G', 4, 2, 13, '57'),
	(2014, 2, 'E', 'Pn106', 255, '0106', '31060000', 1, 3276.7, 0.1, 0, 'TUNE_2G', 1, 2, 14, '27'),
	(2015, 2, 'E', 'Pn110', 256, '0110', '31100000', 1, 100, 0, 0, 'TUNE_FE', 3, 2, 15, '30'),
	(2016, 2, 'E', 'Pn111', 257, '0111', '31110000', 2, 64, 0, 0, 'TUNE_FE', 8, 2, 16, '0.5'),
	(2017, 2, 'E', 'Pn115', 258, '0115', '31150000', 0, 10, 0, 0, 'TUNE_2GPC0', 0, 2, 17, '0'),
	(2018, 2, 'E', 'Pn120', 259, '0120', '31200000', 0, 5, 0, 0, 'TUNE_2GPC1', 0, 2, 18, '0'),
	(2019, 2, 'E', 'Pn124', 260, '0124', '31240000', 0, 3, 0, 0, 'TUNE_2GPC2', 0, 2, 19, '0'),
	(2020, 2, 'E', 'Pn201', 261, '0201', '32010000', 0, 5000, 50, 0, 'TUNE_RESONANCE', 1, 2, 20, '5000'),
	(2021, 2, 'E', 'Pn202', 262, '0202', '32020000', 0, 20, 0, 0, 'TUNE_RESONANCE', 0, 2, 21, '2'),
	(2022, 2, 'E', 'Pn203', 263, '0203', '32030000', 0, 99, 0, 0, 'TUNE_RESONANCE', 0, 2, 22, '0'),
	(2023, 2, 'E', 'Pn222', 264, '0222', '32220000', 1, 1000, 0, 0, 'TUNE_FILTER_POS', 8, 2, 23, '0'),
	(2024, 2, 'E', 'Pn607', 265, '0607', '36070000', 0, 100, -100, 0, 'TUNE_FRICTION', 3, 2, 24, '0'),
	(2025, 2, 'E', 'Pn608', 266, '0608', '36080000', 0, 100, -100, 0, 'TUNE_FRICTION', 3, 2, 25, '0'),
	(2026, 2, 'E', 'Pn609', 267, '0609', '36090000', 0, 100, -100, 0, 'TUNE_FRICTION', 3, 2, 26, '0'),
	(2027, 2, 'E', 'Pn623', 268, '0623', '36230000', 0, 100, -100, 0, 'TUNE_DISTURBANCE', 3, 2, 27, '0'),
	(2028, 2, 'E', 'Pn624', 269, '0624', '36240000', 2, 25, 0.1, 0, 'TUNE_DISTURBANCE', 8, 2, 28, '0.53');
UPDATE Parameters SET ParameterRole = ltrim(ParameterRole || ',' || CASE WHEN ParameterID = 2002 THEN 'CONTROL_PAR'
	WHEN ParameterID = 2004 THEN 'TUNE_FE' ELSE 'TUNE_VIBRATION' END, ',') WHERE ParameterID IN (2002, 2004) OR ParameterID BETWEEN 2008 AND 2012;
INSERT INTO Texts (NameID, Language, Text) VALUES (254, 'English', 'Position loop gain 2'), (255, 'English', 'Speed loop gain 2'),
	(256, 'English', 'Speed feed-forward amount'), (257, 'English', 'Speed feed-forward command filter'),
	(258, 'English', 'Switching mode in position control'), (259, 'English', 'Switching mode in speed control'),
	(260, 'English', 'Switching mode in torque control'), (261, 'English', 'Notch 1 frequency setting'),
	(262, 'English', 'Notch 1 width setting'), (263, 'English', 'Notch 1 depth setting'),
	(264, 'English', 'Position command filter time constant'), (265, 'English', 'Torque command value offset'),
	(266, 'English', 'Forward direction torque offset'), (267, 'English', 'Reverse direction torque offset'),
	(268, 'English', 'Disturbance torque compensation gain'), (269, 'English', 'Disturbance observer filter setting');

COMMIT;

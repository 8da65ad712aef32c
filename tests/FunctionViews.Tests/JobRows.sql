-- Catalog rows the copy-sets and damping jobs need, laid over a copy of Catalog.db (the catalog has none yet).
-- Copy sets: parameters in sets A and B and the copy-sets parameter, whose option number is the copy chosen
-- (0 = A to B), for the MX2, which the tests take as a drive of the "SX" series.
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, RangeUpper,
	OptionID, ParameterRole, CategoryID, DownloadOrder, DefaultCM0) VALUES
	(1301, 1, 'E', 'A020-A', 103, '1501', '35010000', 400, 0, '', 1, 20, '10'),
	(1302, 1, 'E', 'A020-B', 103, '1502', '35020000', 400, 0, '', 1, 21, '20'),
	(1303, 1, 'E', 'CPSET', 103, '1503', '35030000', 11, 9040, 'COPYSETS_PARAM', 1, 22, '0');
INSERT INTO Options (OptionID, OptionNumber, OptionOrder, Text) VALUES
	(9040, 0, 0, 'A to B'), (9040, 1, 1, 'A to C'), (9040, 2, 2, 'A to D'), (9040, 3, 3, 'B to A');
-- Damping: the G5 gets the auto-tune function (9), the notch filter parameters and their monitors.
INSERT INTO DeviceFunctions (FuncGroupID, FuncID) VALUES (2, 9);
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Precision,
	RangeUpper, RangeLower, OptionID, ParameterRole, CategoryID, DownloadOrder, DefaultCM0) VALUES
	(2008, 2, 'E', 'Pn213', 204, '0213', '32130000', 0, 3, 0, 9041, '', 2, 8, '0'),
	(2009, 2, 'E', 'Pn214', 204, '0214', '32140000', 1, 2000, 0, 0, '', 2, 9, '5000'),
	(2010, 2, 'E', 'Pn216', 204, '0216', '32160000', 1, 2000, 0, 0, '', 2, 10, '5000'),
	(2011, 2, 'E', 'Pn218', 204, '0218', '32180000', 1, 2000, 0, 0, '', 2, 11, '5000'),
	(2012, 2, 'E', 'Pn220', 204, '0220', '32200000', 1, 2000, 0, 0, '', 2, 12, '5000');
INSERT INTO Parameters (ParameterID, ParameterGroupID, Kind, ParameterCode, NameID, Address, DVNetAddress, Precision,
	RangeUpper, RangeLower, ParameterRole, CategoryID) VALUES
	(2104, 2, 'M', 'Tun21', 221, '4021', '45010000', 1, 2000, 0, 'AUTOTUNESTATUS21', 4),
	(2105, 2, 'M', 'Tun29', 221, '4029', '45090000', 0, 3, 0, 'AUTOTUNESTATUS29', 4),
	(2106, 2, 'M', 'Tun30', 221, '4030', '45100000', 1, 2000, 0, 'AUTOTUNESTATUS30', 4),
	(2107, 2, 'M', 'Tun31', 221, '4031', '45110000', 1, 2000, 0, 'AUTOTUNESTATUS31', 4),
	(2108, 2, 'M', 'Tun32', 221, '4032', '45120000', 1, 2000, 0, 'AUTOTUNESTATUS32', 4),
	(2109, 2, 'M', 'Tun33', 221, '4033', '45130000', 1, 2000, 0, 'AUTOTUNESTATUS33', 4);
INSERT INTO Options (OptionID, OptionNumber, OptionOrder, Text) VALUES
	(9041, 0, 0, 'Single filter'), (9041, 1, 1, 'Two filters'), (9041, 2, 2, 'Four filters'), (9041, 3, 3, 'By direction');

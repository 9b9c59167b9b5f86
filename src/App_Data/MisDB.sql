-- MisDB: schema and seed data of the food-safety ledger (T-SQL).

CREATE TABLE data_map (
    data_code int NOT NULL PRIMARY KEY,
    data_name nvarchar(50) NOT NULL,
    data_type int NOT NULL
);

CREATE TABLE en_info (
    en_id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    en_name nvarchar(100) NOT NULL,
    en_type_id int NOT NULL,
    region_id int NOT NULL,
    en_addr nvarchar(200) NULL,
    en_principal nvarchar(50) NULL,
    en_phone nvarchar(50) NULL,
    business_scope nvarchar(200) NULL,
    license_number nvarchar(50) NULL,
    health_certificate nvarchar(10) NULL,
    train_notes nvarchar(200) NULL,
    spare1 nvarchar(50) NULL,
    spare2 nvarchar(50) NULL,
    child_num int NULL,
    area nvarchar(50) NULL,
    flag1 char(1) NULL,
    flag2 char(1) NULL,
    flag3 char(1) NULL,
    remarks nvarchar(500) NULL,
    spare3 nvarchar(50) NULL,
    spare4 nvarchar(50) NULL,
    archive_date datetime NOT NULL,
    stars int NOT NULL
);

CREATE TABLE accident_info (
    accident_id int NOT NULL PRIMARY KEY,
    accident_name nvarchar(100) NULL,
    en_id int NULL,
    accident_nature nvarchar(50) NULL,
    accident_type int NULL,
    accident_reason nvarchar(200) NULL,
    occur_place nvarchar(200) NULL,
    occur_time datetime NULL,
    injurant nvarchar(100) NULL,
    Contaminated_food nvarchar(100) NULL,
    disease_num int NULL,
    deaths_num int NULL,
    accident_level nvarchar(50) NULL,
    rep_person nvarchar(50) NULL,
    rep_time datetime NOT NULL,
    dispose_detail nvarchar(500) NULL,
    rec_perseon nvarchar(50) NULL,
    rec_time datetime NOT NULL
);

CREATE TABLE detect_item (
    item_id int NOT NULL PRIMARY KEY,
    item_name nvarchar(50) NOT NULL
);

CREATE TABLE detect_task (
    task_id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    item_id int NOT NULL,
    detect_month datetime NOT NULL,
    pass_rate decimal(5,2) NOT NULL
);

CREATE TABLE MIS_ModuleType (
    ModuleTypeID int NOT NULL PRIMARY KEY,
    ModuleTypeName nvarchar(50) NOT NULL
);

CREATE TABLE MIS_Modules (
    ModuleID int NOT NULL PRIMARY KEY,
    ModuleTypeID int NOT NULL,
    ModuleName nvarchar(50) NOT NULL,
    ModuleURL nvarchar(200) NOT NULL,
    ModuleDescription nvarchar(200) NULL,
    ModuleDisabled bit NOT NULL,
    IsMenu bit NOT NULL
);

CREATE TABLE MIS_Users (
    UserID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LoginName nvarchar(50) NOT NULL,
    Password nvarchar(50) NOT NULL,
    IsLimit bit NOT NULL,
    LoginTime datetime NULL
);

CREATE TABLE MIS_UserRights (
    UserID int NOT NULL,
    ModuleID int NOT NULL,
    Tag nvarchar(20) NOT NULL
);

-- Regions: 1 -> 1001 (the city) -> districts -> towns -> villages
INSERT INTO data_map VALUES (1, N'地区', 0);
INSERT INTO data_map VALUES (1001, N'临江市', 1);
INSERT INTO data_map VALUES (100101, N'东城区', 1001);
INSERT INTO data_map VALUES (100102, N'西城区', 1001);
INSERT INTO data_map VALUES (100103, N'南湖区', 1001);
INSERT INTO data_map VALUES (10010101, N'城关镇', 100101);
INSERT INTO data_map VALUES (10010102, N'新华镇', 100101);
INSERT INTO data_map VALUES (10010201, N'河西镇', 100102);
INSERT INTO data_map VALUES (10010209, N'江南镇', 100102);
INSERT INTO data_map VALUES (10010301, N'湖滨镇', 100103);
INSERT INTO data_map VALUES (1001010101, N'李家村', 10010101);
INSERT INTO data_map VALUES (1001010102, N'王家村', 10010101);
INSERT INTO data_map VALUES (1001010201, N'张庄村', 10010102);
INSERT INTO data_map VALUES (1001020101, N'河西村', 10010201);
INSERT INTO data_map VALUES (1001020901, N'江南村', 10010209);
INSERT INTO data_map VALUES (1001030101, N'湖滨村', 10010301);
INSERT INTO data_map VALUES (1001030102, N'育才村', 10010301);
-- Unit types: 2 -> categories -> types -> subtypes
INSERT INTO data_map VALUES (2, N'单位类型', 0);
INSERT INTO data_map VALUES (2001, N'种养殖', 2);
INSERT INTO data_map VALUES (2002, N'食品生产', 2);
INSERT INTO data_map VALUES (2003, N'食品流通', 2);
INSERT INTO data_map VALUES (2004, N'餐饮消费', 2);
INSERT INTO data_map VALUES (200101, N'种植', 2001);
INSERT INTO data_map VALUES (200102, N'养殖', 2001);
INSERT INTO data_map VALUES (200201, N'食品加工', 2002);
INSERT INTO data_map VALUES (200202, N'食品生产', 2002);
INSERT INTO data_map VALUES (20020101, N'粮油加工', 200201);
INSERT INTO data_map VALUES (20020102, N'肉类加工', 200201);
INSERT INTO data_map VALUES (200301, N'食品经营', 2003);
INSERT INTO data_map VALUES (200302, N'酒类销售', 2003);
INSERT INTO data_map VALUES (200303, N'农资经营', 2003);
INSERT INTO data_map VALUES (20030101, N'超市', 200301);
INSERT INTO data_map VALUES (20030102, N'便利店', 200301);
INSERT INTO data_map VALUES (20030103, N'农贸市场', 200301);
INSERT INTO data_map VALUES (200401, N'餐饮', 2004);
INSERT INTO data_map VALUES (200402, N'小吃店', 2004);
INSERT INTO data_map VALUES (200403, N'食堂', 2004);
INSERT INTO data_map VALUES (200404, N'托幼机构', 2004);
INSERT INTO data_map VALUES (200405, N'本地帮厨', 2004);
INSERT INTO data_map VALUES (200406, N'农家乐', 2004);
INSERT INTO data_map VALUES (20040101, N'小型餐饮服务企业', 200401);
INSERT INTO data_map VALUES (20040102, N'中型餐饮服务企业', 200401);
INSERT INTO data_map VALUES (20040103, N'大型餐饮服务企业', 200401);
INSERT INTO data_map VALUES (20040104, N'特大型餐饮服务企业', 200401);
-- Accident categories (3) and accident kinds (4)
INSERT INTO data_map VALUES (3, N'事故类别', 0);
INSERT INTO data_map VALUES (3001, N'食物中毒', 3);
INSERT INTO data_map VALUES (3002, N'食源性疾病', 3);
INSERT INTO data_map VALUES (3003, N'食品污染', 3);
INSERT INTO data_map VALUES (4, N'事故性质', 0);
INSERT INTO data_map VALUES (4001, N'细菌性', 4);
INSERT INTO data_map VALUES (4002, N'化学性', 4);
INSERT INTO data_map VALUES (4003, N'有毒动植物', 4);

-- Menu: module types and modules
INSERT INTO MIS_ModuleType VALUES (1, N'系统管理');
INSERT INTO MIS_ModuleType VALUES (2, N'台账管理');
INSERT INTO MIS_ModuleType VALUES (3, N'统计报表');
INSERT INTO MIS_Modules VALUES (101, 1, N'代码维护', N'~/Admin/Modubles/Demo/DataMaintenance.aspx', N'代码表维护', 1, 1);

-- Users: admin sees every module; clerk holds browse rights on some
INSERT INTO MIS_Users (LoginName, Password, IsLimit) VALUES (N'admin', N'admin123', 1);
INSERT INTO MIS_Users (LoginName, Password, IsLimit) VALUES (N'clerk', N'clerk123', 0);

-- Units
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'绿源蔬菜基地', 200101, 1001010101, N'李家村东', N'李明', N'13800000001', N'蔬菜种植', N'ZY-001', N'True', N'已培训', N'', '2025-03-10', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'丰达养猪场', 200102, 1001010102, N'王家村西', N'王强', N'13800000002', N'生猪养殖', N'ZY-002', N'True', N'已培训', N'', '2026-04-12', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'金穗面粉厂', 20020101, 1001010101, N'城关镇工业路', N'赵刚', N'13800000003', N'食品生产', N'SC-001', N'True', N'', N'', '2025-05-20', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'华联超市', 20030101, 1001010201, N'新华镇中街', N'孙丽', N'13800000004', N'食品销售', N'JY-001', N'True', N'', N'', '2026-06-01', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'老街小吃', 200402, 1001020101, N'河西镇老街', N'周平', N'13800000005', N'小吃', N'CY-001', N'True', N'', N'', '2025-07-15', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'江边农家乐', 200406, 1001020101, N'河西村江边', N'吴芳', N'13800000006', N'餐饮住宿', N'NJL-001', N'True', N'', N'', '2026-08-08', 4);

-- Ledgers and reports: menu rows (module type 2 ledgers, 3 reports) and seed rows

-- 种养殖台账
INSERT INTO MIS_Modules VALUES (401, 2, N'种植', N'~/Admin/Modubles/Demo/Planting.aspx?type=200101', N'种植台账', 1, 1);
INSERT INTO MIS_Modules VALUES (402, 2, N'养殖', N'~/Admin/Modubles/Demo/Planting.aspx?type=200102', N'养殖台账', 1, 1);
INSERT INTO MIS_UserRights VALUES (2, 401, N'MIS_BROWSE');
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'河西果园', 200101, 1001020101, N'河西村北坡', N'陈建国', N'13800000411', N'水果种植', N'ZY-411', N'True', N'已培训', N'柑橘基地', '2025-09-18', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'张庄粮食合作社', 200101, 1001010201, N'张庄村南', N'张秀英', N'13800000412', N'粮食种植', N'ZY-412', N'True', N'', N'', '2026-02-26', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'城关家禽养殖场', 200102, 1001010101, N'李家村后山', N'刘卫东', N'13800000421', N'家禽养殖', N'ZY-421', N'True', N'已培训', N'', '2025-11-05', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'清水湾渔场', 200102, 1001010201, N'张庄村清水湾', N'黄海', N'13800000422', N'水产养殖', N'ZY-422', N'False', N'', N'', '2026-05-19', 2);

-- 本地帮厨
INSERT INTO MIS_Modules VALUES (501, 2, N'本地帮厨', N'~/Admin/Modubles/Demo/BenDiBangChu.aspx', N'本地帮厨人员台账', 1, 1);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'临江大酒店', 200401, 1001010101, N'城关镇人民路8号', N'陈建国', N'13800000501', N'中餐', N'CY-501', N'True', N'', N'', '2025-04-18', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'东城一中食堂', 200403, 1001010201, N'新华镇学府路1号', N'刘红', N'13800000502', N'集体用餐', N'CY-502', N'True', N'', N'', '2026-02-26', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'临江大酒店', 200405, 1001010101, N'三组12号', N'张桂兰', N'13900000511', N'', N'', N'True', N'2025年食品安全培训合格', N'', '2025-05-06', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'临江大酒店', 200405, 1001010102, N'五组3号', N'王德明', N'13900000512', N'', N'', N'False', N'', N'', '2025-09-15', 2);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'老街小吃', 200405, 1001020101, N'江边路27号', N'周小梅', N'13900000513', N'', N'', N'True', N'2026年春季帮厨培训', N'', '2026-03-20', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'东城一中食堂', 200405, 1001010201, N'一组6号', N'李秀英', N'13900000514', N'', N'', N'True', N'已培训', N'', '2026-05-11', 3);

-- 农家乐
INSERT INTO MIS_Modules VALUES (601, 2, N'农家乐台账', N'~/Admin/Modubles/Demo/NonJiaLetaizhang.aspx?type=200406', N'农家乐台账：列表、查询、添加、修改、查看、删除、导出', 1, 1);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, remarks, archive_date, stars) VALUES (N'农家小院', 200406, 1001010101, N'东城区城关镇李家村村口', N'李桂兰', N'13900010001', N'餐饮住宿', N'NJL-002', N'', '2025-04-18', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, remarks, archive_date, stars) VALUES (N'桃花源山庄', 200406, 1001010102, N'东城区城关镇王家村桃林路8号', N'王建国', N'13900010002', N'餐饮住宿', N'NJL-003', N'', '2025-05-06', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, remarks, archive_date, stars) VALUES (N'竹林人家', 200406, 1001010201, N'东城区新华镇张庄村竹林组', N'张秀英', N'13900010003', N'餐饮住宿', N'NJL-004', N'', '2025-06-21', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, remarks, archive_date, stars) VALUES (N'渔家乐园', 200406, 1001020101, N'西城区河西镇河西村渡口', N'陈大海', N'13900010004', N'餐饮住宿', N'NJL-005', N'', '2025-08-09', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, remarks, archive_date, stars) VALUES (N'果香农庄', 200406, 1001010101, N'东城区城关镇李家村果园路', N'李德福', N'13900010005', N'餐饮住宿', N'NJL-006', N'', '2025-09-15', 2);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, remarks, archive_date, stars) VALUES (N'稻香村农家菜', 200406, 1001010201, N'东城区新华镇张庄村稻田边', N'赵玉梅', N'13900010006', N'餐饮住宿', N'NJL-007', N'', '2025-11-02', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, remarks, archive_date, stars) VALUES (N'清泉山居', 200406, 1001010102, N'东城区城关镇王家村后山', N'王清泉', N'13900010007', N'餐饮住宿', N'NJL-008', N'', '2026-01-12', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, remarks, archive_date, stars) VALUES (N'荷塘月色', 200406, 1001020101, N'西城区河西镇河西村荷塘', N'刘春花', N'13900010008', N'餐饮住宿', N'NJL-009', N'', '2026-03-03', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, remarks, archive_date, stars) VALUES (N'老屋土菜馆', 200406, 1001010101, N'东城区城关镇李家村老街12号', N'李长生', N'13900010009', N'餐饮住宿', N'NJL-010', N'', '2026-04-27', 2);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, remarks, archive_date, stars) VALUES (N'山里红农家乐', 200406, 1001010201, N'东城区新华镇张庄村山脚', N'张红', N'13900010010', N'餐饮住宿', N'NJL-011', N'', '2026-06-15', 4);

-- 食品经营
INSERT INTO MIS_Modules VALUES (701, 2, N'食品经营', N'~/Admin/Modubles/Demo/ShiPinJingYing.aspx?type=200301', N'食品经营单位台账', 1, 1);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'城关购物中心', 20030101, 1001010101, N'城关镇人民路8号', N'陈建国', N'13907110001', N'预包装食品、散装食品销售', N'JY14201010001', '2025-02-18', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'新华生鲜超市', 20030101, 1001010201, N'张庄村村委会旁', N'刘海燕', N'13907110002', N'生鲜、预包装食品销售', N'JY14201010002', '2026-01-09', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'河西惠民超市', 20030101, 1001020101, N'河西村主街12号', N'黄志强', N'13907110003', N'预包装食品销售', N'JY14201020003', '2025-09-23', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'李家村便利店', 20030102, 1001010101, N'李家村十字路口', N'李秀英', N'13907110004', N'预包装食品、饮料零售', N'JY14201010004', '2025-04-11', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'王家村便民店', 20030102, 1001010102, N'王家村东头', N'王建华', N'13907110005', N'预包装食品零售', N'JY14201010005', '2026-03-15', 2);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'张庄快捷便利', 20030102, 1001010201, N'张庄村南街3号', N'张伟', N'13907110006', N'预包装食品、乳制品零售', N'JY14201010006', '2025-11-02', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'河西24小时便利店', 20030102, 1001020101, N'河西村西街', N'赵敏', N'13907110007', N'预包装食品零售', N'JY14201020007', '2026-05-20', 1);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'城关农贸市场', 20030103, 1001010101, N'城关镇农贸路1号', N'孙国庆', N'13907110008', N'农产品集中交易', N'JY14201010008', '2025-06-30', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'新华农贸市场', 20030103, 1001010201, N'张庄村北', N'周红', N'13907110009', N'农副产品批发零售', N'JY14201010009', '2026-02-27', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'河西农贸市场', 20030103, 1001020101, N'河西村滨江路', N'吴光明', N'13907110010', N'农副产品零售', N'JY14201020010', '2025-08-14', 2);

-- 食堂
INSERT INTO MIS_Modules VALUES (801, 2, N'食堂', N'~/Admin/Modubles/Demo/shitangcaiwu.aspx?type=200403', N'食堂台账', 1, 1);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, license_number, remarks, archive_date, stars) VALUES (N'临江市第一中学食堂', 200403, 1001010101, N'城关镇学府路8号', N'陈建国', N'13900000801', N'ST-2025-001', N'学生食堂，日供餐1200人', '2025-02-18', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, license_number, remarks, archive_date, stars) VALUES (N'东城区人民医院职工食堂', 200403, 1001010101, N'城关镇人民路21号', N'刘红', N'13900000802', N'ST-2025-002', N'', '2025-03-05', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, license_number, remarks, archive_date, stars) VALUES (N'新华镇中心小学食堂', 200403, 1001010201, N'张庄村学校路1号', N'杨帆', N'13900000803', N'ST-2025-003', N'寄宿制学校', '2025-04-22', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, license_number, remarks, archive_date, stars) VALUES (N'河西镇政府机关食堂', 200403, 1001020101, N'河西村政府街5号', N'郭敏', N'13900000804', N'ST-2025-004', N'', '2025-06-09', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, license_number, remarks, archive_date, stars) VALUES (N'南湖区实验中学食堂', 200403, 1001030101, N'南湖区湖滨路66号', N'何静', N'13900000805', N'ST-2025-005', N'', '2025-08-30', 2);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, license_number, remarks, archive_date, stars) VALUES (N'临江纺织厂职工食堂', 200403, 1001010102, N'王家村工业园3号', N'马超', N'13900000806', N'ST-2025-006', N'企业食堂', '2025-10-15', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, license_number, remarks, archive_date, stars) VALUES (N'临江职业技术学院第二食堂', 200403, 1001010201, N'新华镇大学城9号', N'林晓', N'13900000807', N'ST-2025-007', N'', '2025-11-27', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, license_number, remarks, archive_date, stars) VALUES (N'城关镇敬老院食堂', 200403, 1001010101, N'李家村南街2号', N'黄丽', N'13900000808', N'ST-2026-001', N'养老机构', '2026-01-12', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, license_number, remarks, archive_date, stars) VALUES (N'西城区公安分局食堂', 200403, 1001020101, N'河西镇公安路17号', N'罗军', N'13900000809', N'ST-2026-002', N'', '2026-02-24', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, license_number, remarks, archive_date, stars) VALUES (N'临江电厂职工食堂', 200403, 1001010102, N'王家村电厂路1号', N'谢涛', N'13900000810', N'ST-2026-003', N'', '2026-03-18', 2);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, license_number, remarks, archive_date, stars) VALUES (N'南湖区第三小学食堂', 200403, 1001030102, N'南湖区育才路12号', N'唐雪', N'13900000811', N'ST-2026-004', N'', '2026-05-06', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, license_number, remarks, archive_date, stars) VALUES (N'河西镇卫生院食堂', 200403, 1001020101, N'河西村卫生院内', N'韩磊', N'13900000812', N'ST-2026-005', N'', '2026-06-20', 1);

-- 餐饮
INSERT INTO MIS_Modules VALUES (901, 2, N'餐饮台账', N'~/Admin/Modubles/Ledgermanagement/canyinye1.aspx', N'餐饮企业台账', 1, 1);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'同福小吃', 200402, 1001010102, N'王家村村口', N'郑红', N'13800000901', N'小吃', N'CY-901', N'True', N'已培训', N'早餐为主', '2026-02-18', 2);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'小城面馆', 20040101, 1001020101, N'河西村南路8号', N'陈晓', N'13800000902', N'面食', N'CY-902', N'True', N'已培训', N'', '2025-03-11', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'味香园饭店', 20040102, 1001010201, N'张庄村北街12号', N'刘伟', N'13800000903', N'中餐', N'CY-903', N'True', N'已培训', N'复查合格', '2025-09-03', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'一品轩酒家', 20040103, 1001010101, N'李家村东路66号', N'黄敏', N'13800000904', N'中餐、宴席', N'CY-904', N'True', N'已培训', N'', '2026-04-22', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'金港大酒店', 20040104, 1001010102, N'王家村滨江大道1号', N'杨帆', N'13800000905', N'中餐、西餐、宴席', N'CY-905', N'True', N'已培训', N'重点监管', '2026-05-27', 5);

-- 酒类销售
INSERT INTO MIS_Modules VALUES (1001, 2, N'酒类销售台账', N'~/Admin/Modubles/Demo/酒类销售台账/WebForm1.aspx?type=200302', N'酒类销售单位台账', 1, 1);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, remarks, archive_date, stars) VALUES (N'醉仙酒行', 200302, 1001010101, N'东城区城关镇李家村商业街12号', N'陈建国', N'13900001001', N'白酒、黄酒零售', N'', '2025-02-18', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, remarks, archive_date, stars) VALUES (N'福源烟酒商行', 200302, 1001010201, N'东城区新华镇张庄村张庄路3号', N'刘海燕', N'13900001002', N'白酒、啤酒批发零售', N'持酒类流通备案登记', '2025-09-03', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, remarks, archive_date, stars) VALUES (N'河西葡萄酒专卖', 200302, 1001020101, N'西城区河西镇河西村滨江路8号', N'郑晓东', N'13900001003', N'葡萄酒零售', N'', '2026-03-22', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, remarks, archive_date, stars) VALUES (N'王家村便民酒铺', 200302, 1001010102, N'东城区城关镇王家村村口', N'王秀兰', N'13900001004', N'散装白酒零售', N'需整改散酒标签', '2026-07-09', 2);

-- 农资经营
INSERT INTO MIS_Modules VALUES (1101, 2, N'农资经营', N'~/Admin/Modubles/Ledgermanagement/motaiAddNongzijingying.aspx?type=200303', N'添加农资经营单位', 1, 1);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, remarks, archive_date, stars) VALUES (N'丰收农资店', 200303, 1001010101, N'城关镇李家村农资街3号', N'钱丰收', N'13600020001', N'化肥、农药、种子零售', N'定期检查', '2025-03-22', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, remarks, archive_date, stars) VALUES (N'绿野种业', 200303, 1001010201, N'新华镇张庄村路口', N'孙绿野', N'13600020002', N'种子、种苗销售', N'', '2025-10-14', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, remarks, archive_date, stars) VALUES (N'惠农农资超市', 200303, 1001020101, N'河西镇河西村集市', N'周惠农', N'13600020003', N'化肥、农膜、农机配件', N'新建档', '2026-02-28', 5);

-- 食品生产
INSERT INTO MIS_Modules VALUES (1201, 2, N'食品生产台账', N'~/Admin/Modubles/Ledgermanagement/PackingHouse.aspx', N'食品生产单位台账', 1, 1);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'临江酱菜厂', 200202, 1001010102, N'东城区城关镇王家村酱园路6号', N'何志明', N'13700002001', N'食品生产', N'SC10633010200011', '2025-04-11', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'城关豆制品厂', 200202, 1001010101, N'东城区城关镇李家村豆坊街2号', N'孔丽华', N'13700002002', N'食品生产', N'SC11133010200027', '2026-01-15', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'新华粮油加工厂', 20020101, 1001010201, N'东城区新华镇张庄村粮站路18号', N'冯卫东', N'13700002003', N'食品生产', N'SC10233010200035', '2025-10-28', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, archive_date, stars) VALUES (N'河西肉联厂', 20020102, 1001020101, N'西城区河西镇河西村屠宰场路1号', N'蒋大海', N'13700002004', N'食品生产', N'SC10433010200048', '2026-06-30', 2);

-- 托幼机构
INSERT INTO MIS_Modules VALUES (1301, 2, N'托幼机构', N'~/Admin/Modubles/Ledgermanagement/Tuoyoujigou.aspx?type=200404', N'托幼机构单位台帐', 1, 1);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, child_num, area, flag1, flag2, flag3, remarks, archive_date, stars) VALUES (N'阳光幼儿园', 200404, 1001010101, N'李家村村委旁', N'陈静', N'13900001301', 120, N'1200平方米', 'Y', 'Y', 'Y', N'', '2025-02-18', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, child_num, area, flag1, flag2, flag3, remarks, archive_date, stars) VALUES (N'蓝天幼儿园', 200404, 1001010102, N'王家村学校路', N'刘芳', N'13900001302', 85, N'900平方米', 'Y', 'Y', 'N', N'留样柜待更换', '2025-04-09', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, child_num, area, flag1, flag2, flag3, remarks, archive_date, stars) VALUES (N'新华镇中心幼儿园', 200404, 1001010201, N'张庄村新华路', N'杨梅', N'13900001303', 210, N'2500平方米', 'Y', 'Y', 'Y', N'', '2025-05-26', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, child_num, area, flag1, flag2, flag3, remarks, archive_date, stars) VALUES (N'河西托儿所', 200404, 1001020101, N'河西村江堤路', N'黄丽', N'13900001304', 40, N'380平方米', 'N', 'Y', 'N', N'正在办理许可证', '2025-07-03', 2);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, child_num, area, flag1, flag2, flag3, remarks, archive_date, stars) VALUES (N'童心幼儿园', 200404, 1001010101, N'李家村南街', N'许娜', N'13900001305', 96, N'1000平方米', 'Y', 'N', 'Y', N'', '2025-09-15', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, child_num, area, flag1, flag2, flag3, remarks, archive_date, stars) VALUES (N'金色摇篮幼儿园', 200404, 1001010102, N'王家村村口', N'郑琳', N'13900001306', 150, N'1600平方米', 'Y', 'Y', 'Y', N'', '2025-11-20', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, child_num, area, flag1, flag2, flag3, remarks, archive_date, stars) VALUES (N'小太阳托育中心', 200404, 1001010201, N'张庄村东路', N'何敏', N'13900001307', 35, N'300平方米', 'N', 'N', 'N', N'', '2026-01-12', 1);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, child_num, area, flag1, flag2, flag3, remarks, archive_date, stars) VALUES (N'育英幼儿园', 200404, 1001020101, N'河西村学府路', N'马丽', N'13900001308', 130, N'1400平方米', 'Y', 'Y', 'Y', N'', '2026-03-02', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, child_num, area, flag1, flag2, flag3, remarks, archive_date, stars) VALUES (N'彩虹幼儿园', 200404, 1001010101, N'李家村北路', N'罗燕', N'13900001309', 70, N'750平方米', 'Y', 'Y', 'N', N'', '2026-04-21', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, child_num, area, flag1, flag2, flag3, remarks, archive_date, stars) VALUES (N'启明星幼儿园', 200404, 1001010102, N'王家村西街', N'谢红', N'13900001310', 110, N'1150平方米', 'Y', 'N', 'Y', N'', '2026-05-30', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, child_num, area, flag1, flag2, flag3, remarks, archive_date, stars) VALUES (N'贝贝托儿所', 200404, 1001010201, N'张庄村北巷', N'唐慧', N'13900001311', 28, N'260平方米', 'N', 'Y', 'Y', N'', '2026-06-18', 2);

-- 安全事故
INSERT INTO MIS_Modules VALUES (1401, 2, N'安全事故', N'~/Admin/Modubles/Ledgermanagement/SafetyAccidentRe.aspx?type=0', N'食品安全事故台帐', 1, 1);
INSERT INTO accident_info VALUES (1, N'学校周边小吃店食物中毒', 5, N'细菌性', 3001, N'凉拌菜存放时间过长', N'河西镇老街', '2025-03-12', N'河西中学学生', N'凉拌黄瓜', 12, 0, N'一般', N'周平', '2025-03-12', N'已停业整顿，病人治愈出院', N'张伟', '2025-03-13');
INSERT INTO accident_info VALUES (2, N'农家乐聚餐腹泻', 6, N'细菌性', 3002, N'海鲜未烧熟', N'河西村江边', '2025-05-04', N'游客', N'炒海螺', 8, 0, N'一般', N'吴芳', '2025-05-05', N'责令整改，罚款', N'张伟', '2025-05-06');
INSERT INTO accident_info VALUES (3, N'超市过期熟食', 4, N'化学性', 3003, N'防腐剂超标', N'新华镇中街', '2025-06-20', N'顾客', N'卤牛肉', 3, 0, N'一般', N'孙丽', '2025-06-21', N'下架销毁', N'李娜', '2025-06-22');
INSERT INTO accident_info VALUES (4, N'面粉厂产品抽检不合格', 3, N'化学性', 4002, N'添加剂超量使用', N'城关镇工业路', '2025-08-15', N'', N'面粉', 0, 0, N'较大', N'赵刚', '2025-08-16', N'召回产品，暂停生产', N'李娜', '2025-08-18');
INSERT INTO accident_info VALUES (5, N'养殖场病死猪流入市场', 2, N'有毒动植物', 4003, N'违规出售病死猪', N'王家村西', '2025-10-09', N'', N'猪肉', 5, 0, N'较大', N'王强', '2025-10-10', N'立案查处，无害化处理', N'张伟', '2025-10-12');
INSERT INTO accident_info VALUES (6, N'蔬菜基地农药残留超标', 1, N'化学性', 4002, N'采摘间隔期不足', N'李家村东', '2025-11-23', N'', N'青菜', 2, 0, N'一般', N'李明', '2025-11-24', N'销毁问题蔬菜，加强培训', N'李娜', '2025-11-25');
INSERT INTO accident_info VALUES (7, N'婚宴集体食物中毒', 6, N'细菌性', 3001, N'肉类加工不彻底', N'河西村江边', '2026-01-18', N'婚宴宾客', N'红烧肉', 26, 0, N'较大', N'吴芳', '2026-01-18', N'病人救治，立案调查', N'张伟', '2026-01-19');
INSERT INTO accident_info VALUES (8, N'野生菌中毒', 5, N'有毒动植物', 4003, N'误食有毒野生菌', N'河西镇老街', '2026-03-07', N'店主家属', N'野生菌汤', 4, 1, N'重大', N'周平', '2026-03-07', N'宣传野生菌禁售', N'李娜', '2026-03-08');
INSERT INTO accident_info VALUES (9, N'小吃店诺如病毒感染', 5, N'细菌性', 3002, N'从业人员带病上岗', N'河西镇老街', '2026-04-14', N'顾客', N'馄饨', 9, 0, N'一般', N'周平', '2026-04-15', N'消毒，员工体检', N'张伟', '2026-04-16');
INSERT INTO accident_info VALUES (10, N'超市冷链食品污染', 4, N'细菌性', 4001, N'冷柜温度失控', N'新华镇中街', '2026-05-22', N'顾客', N'冷冻水饺', 6, 0, N'一般', N'孙丽', '2026-05-22', N'更换冷柜，下架', N'李娜', '2026-05-23');
INSERT INTO accident_info VALUES (11, N'面粉霉变', 3, N'化学性', 3003, N'仓储受潮', N'城关镇工业路', '2026-07-30', N'', N'面粉', 0, 0, N'一般', N'赵刚', '2026-07-31', N'封存销毁', N'张伟', '2026-08-01');
INSERT INTO accident_info VALUES (12, N'猪肉瘦肉精检出', 2, N'化学性', 4002, N'饲料违规添加', N'王家村西', '2026-09-11', N'', N'猪肉', 3, 0, N'较大', N'王强', '2026-09-12', N'移送公安', N'李娜', '2026-09-14');

-- 统计报表
INSERT INTO MIS_Modules VALUES (1501, 3, N'年度数量对比', N'~/ReportMade/DataComparison.aspx', N'各类单位历年数量曲线', 1, 1);
INSERT INTO MIS_Modules VALUES (1502, 3, N'检测合格率趋势', N'~/ReportMade/FoodSafetyInspectionQualifiedRateTrend.aspx', N'各检测项目每月合格率', 1, 1);
INSERT INTO MIS_Modules VALUES (1503, 3, N'年度数量分析', N'~/ReportMade/LawReport.aspx', N'某年各行业单位数量', 1, 1);
INSERT INTO MIS_Modules VALUES (1504, 3, N'管理区域统计', N'~/ReportMade/Management_area_statistics.aspx', N'各区域单位数量', 1, 1);
INSERT INTO MIS_Modules VALUES (1505, 3, N'事故类别分析', N'~/ReportMade/Niandushiguleibiefenxitu.aspx', N'某年各类别事故数量', 1, 1);
INSERT INTO MIS_Modules VALUES (1506, 3, N'事故性质分析', N'~/ReportMade/SGsort.aspx', N'某年各性质事故占比', 1, 1);
INSERT INTO detect_item VALUES (1, N'蔬菜农药残留');
INSERT INTO detect_item VALUES (2, N'肉类瘦肉精');
INSERT INTO detect_item VALUES (3, N'水产品孔雀石绿');
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (1, '2025-01-15', 92.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (1, '2025-02-15', 94);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (1, '2025-03-15', 95.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (1, '2025-04-15', 96);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (1, '2025-05-15', 97.25);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (1, '2025-06-15', 98);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (2, '2025-01-15', 88);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (2, '2025-02-15', 90.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (2, '2025-03-15', 91);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (2, '2025-04-15', 93.75);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (2, '2025-05-15', 95);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (2, '2025-06-15', 96.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (3, '2025-01-15', 85.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (3, '2025-02-15', 87);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (3, '2025-03-15', 89.25);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (3, '2025-04-15', 90);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (3, '2025-05-15', 92.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (3, '2025-06-15', 94);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (1, '2026-01-15', 94.0);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (1, '2026-02-15', 95.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (1, '2026-03-15', 97.0);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (1, '2026-04-15', 97.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (1, '2026-05-15', 98.75);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (1, '2026-06-15', 99.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (2, '2026-01-15', 89.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (2, '2026-02-15', 92.0);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (2, '2026-03-15', 92.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (2, '2026-04-15', 95.25);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (2, '2026-05-15', 96.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (2, '2026-06-15', 98.0);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (3, '2026-01-15', 87.0);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (3, '2026-02-15', 88.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (3, '2026-03-15', 90.75);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (3, '2026-04-15', 91.5);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (3, '2026-05-15', 94.0);
INSERT INTO detect_task (item_id, detect_month, pass_rate) VALUES (3, '2026-06-15', 95.5);


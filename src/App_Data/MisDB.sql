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
INSERT INTO data_map VALUES (1001010101, N'李家村', 10010101);
INSERT INTO data_map VALUES (1001010102, N'王家村', 10010101);
INSERT INTO data_map VALUES (1001010201, N'张庄村', 10010102);
INSERT INTO data_map VALUES (1001020101, N'河西村', 10010201);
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
INSERT INTO data_map VALUES (20040101, N'大型餐馆', 200401);
INSERT INTO data_map VALUES (20040102, N'中型餐馆', 200401);
INSERT INTO data_map VALUES (20040103, N'小型餐馆', 200401);
INSERT INTO data_map VALUES (20040104, N'快餐店', 200401);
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
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'金穗面粉厂', 20020101, 10010101, N'城关镇工业路', N'赵刚', N'13800000003', N'食品生产', N'SC-001', N'True', N'', N'', '2025-05-20', 5);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'华联超市', 20030101, 10010102, N'新华镇中街', N'孙丽', N'13800000004', N'食品销售', N'JY-001', N'True', N'', N'', '2026-06-01', 4);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'老街小吃', 200402, 10010201, N'河西镇老街', N'周平', N'13800000005', N'小吃', N'CY-001', N'True', N'', N'', '2025-07-15', 3);
INSERT INTO en_info (en_name, en_type_id, region_id, en_addr, en_principal, en_phone, business_scope, license_number, health_certificate, train_notes, remarks, archive_date, stars) VALUES (N'江边农家乐', 200406, 1001020101, N'河西村江边', N'吴芳', N'13800000006', N'餐饮住宿', N'NJL-001', N'True', N'', N'', '2026-08-08', 4);

-- Ledgers and reports: menu rows (ModuleID = issue number * 100 + n, type 2 ledgers, 3 reports) and seed rows

-- [4] 种养殖台账

-- [5] 本地帮厨

-- [6] 农家乐

-- [7] 食品经营

-- [8] 食堂

-- [9] 餐饮

-- [10] 酒类销售

-- [11] 农资经营

-- [12] 食品生产

-- [13] 托幼机构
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

-- [14] 安全事故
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

-- [15] 统计报表


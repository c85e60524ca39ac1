-- CAWSAnyWhere 数据库结构:自动气象站整点数据 tabtimedata 与测站表 tabstation
-- 雨量以 0.1mm、风速以 0.1m/s、气温以 0.1℃、气压以 0.1hPa 为单位,风向为度,湿度为%;各出现时间为 hhmm 文本
CREATE TABLE tabtimedata (
	区站号 nvarchar(10) NOT NULL,
	日期时间 datetime NOT NULL,
	一小时雨量 int NULL,
	十分风速 int NULL,
	瞬时风速 int NULL,
	瞬时风向 int NULL,
	极大风速 int NULL,
	极大风向 int NULL,
	极大风速对应时间 nvarchar(4) NULL,
	最大风速 int NULL,
	最大风向 int NULL,
	最大风速对应时间 nvarchar(4) NULL,
	空气温度 int NULL,
	最高气温 int NULL,
	最高气温出现时间 nvarchar(4) NULL,
	最低气温 int NULL,
	最低气温出现时间 nvarchar(4) NULL,
	相对湿度 int NULL,
	最小湿度 int NULL,
	最小湿度出现时间 nvarchar(4) NULL,
	本站气压 int NULL,
	最高气压 int NULL,
	最高气压出现时间 nvarchar(4) NULL,
	最低气压 int NULL,
	最低气压出现时间 nvarchar(4) NULL,
	PRIMARY KEY (区站号, 日期时间)
);
CREATE TABLE tabstation (
	区站号 nvarchar(10) NOT NULL PRIMARY KEY,
	站名 nvarchar(20) NOT NULL,
	分组 nvarchar(20) NOT NULL,
	经度 float NULL,
	纬度 float NULL
);

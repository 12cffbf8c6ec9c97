-- 示例数据: 下拉框用 Category (IsShow=0 的行被条件排除), 分页用 Article
CREATE TABLE Category (Id INTEGER PRIMARY KEY, Name TEXT NOT NULL, IsShow INTEGER NOT NULL);
INSERT INTO Category VALUES (1, '新闻', 1), (2, '公告', 1), (3, '停用', 0);
CREATE TABLE Article (Id INTEGER PRIMARY KEY, Title TEXT NOT NULL, CategoryId INTEGER NOT NULL, IsTop INTEGER NOT NULL);
INSERT INTO Article VALUES
(1, '文章1', 2, 1), (2, '文章2', 1, 0), (3, '文章3', 2, 0), (4, '文章4', 1, 1), (5, '文章5', 2, 0),
(6, '文章6', 1, 0), (7, '文章7', 2, 1), (8, '文章8', 1, 0), (9, '文章9', 2, 0), (10, '文章10', 1, 1),
(11, '文章11', 2, 0), (12, '文章12', 1, 0), (13, '文章13', 3, 1);

-- Views over the record tables, for the Fly... record classes that the business classes
-- (src/Busines) read. A view's columns are the Fly class's properties.

-- Cart rows with the name of their factory (CartBLL.GetListByIds -> FlyCartEntity).
CREATE OR REPLACE VIEW FlyCart AS
SELECT
    c.CartId,
    c.CustomerContactId,
    c.ChannelId,
    c.FactoryId,
    m.FullName AS FactoryName,
    c.ProductId,
    c.GoodsNo,
    c.Barcode,
    c.Title,
    c.Parameter,
    c.CategoryId,
    c.GoldTypeItemId,
    c.Quantity,
    c.Message,
    c.SupplyPrice,
    c.EnterprisePrice,
    c.AgentPrice,
    c.Price,
    c.GoldWeight,
    c.GoldWeightB,
    c.Size,
    c.MarkNum,
    c.MarkCoordinate,
    c.MarkImgUrl,
    c.ImgUrl,
    c.ProductImgUrl,
    c.GoodsData,
    c.StockData,
    c.UserData,
    c.EnabledMark,
    c.EnabledMsg,
    c.CreateDate,
    c.ModifyDate
FROM Cart c
LEFT JOIN Manufacturers m ON m.FactoryId = c.FactoryId;

-- Messages stored by IMContentBLL.Save (CommonMethod.SendMsg). No record class holds this table
-- (the service reads it through FlyIMContentEntity, whose names it shares), so it is defined here.
CREATE TABLE IF NOT EXISTS IMContent (
    ContentId VARCHAR(50) NOT NULL PRIMARY KEY,
    SendId VARCHAR(50) NULL,
    ToId VARCHAR(50) NULL,
    MsgType INT NULL,
    MsgContent TEXT NULL,
    ReadStatus INT NULL,
    CreateDate DATETIME NULL
);

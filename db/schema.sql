-- The MariaDB schema: a table for each record class that a business class reads or writes
-- (the class name without "Entity"; its properties as columns), then the views.

CREATE TABLE `ActivityCode` (
  `CodeId` varchar(64),
  `ValueId` varchar(64),
  `CodeNo` text,
  `CodeType` int,
  `FromUserId` varchar(64),
  `ToUserId` varchar(64),
  `LinkUrl` text,
  `CreateDate` datetime
);

CREATE TABLE `ActivityNewProductEntry` (
  `NewProductEntryId` varchar(64),
  `NewProductId` varchar(64),
  `ProductId` varchar(64),
  `FactoryId` varchar(64),
  `ChannelId` varchar(64),
  `GoodsNo` text,
  `Title` text,
  `ImgUrl` text,
  `ZhaiYao` text,
  `Content` text,
  `SortCode` int,
  `ClickCount` int,
  `DeleteMark` int,
  `CreateDate` datetime,
  `ModifyDate` datetime
);

CREATE TABLE `Cart` (
  `CartId` varchar(64),
  `ModifyDate` datetime,
  `EnabledMsg` text,
  `EnabledMark` int,
  `CustomerId` varchar(64),
  `CustomerContactId` varchar(64),
  `ChannelId` varchar(64),
  `FactoryId` varchar(64),
  `ProductId` varchar(64),
  `GoodsNo` text,
  `Barcode` text,
  `Title` text,
  `Parameter` text,
  `CategoryId` varchar(64),
  `GoldTypeItemId` varchar(64),
  `Quantity` int,
  `Message` text,
  `SupplyPrice` decimal(18,4),
  `EnterprisePrice` decimal(18,4),
  `AgentPrice` decimal(18,4),
  `Price` decimal(18,4),
  `GoldWeight` decimal(18,4),
  `GoldWeightB` decimal(18,4),
  `Size` decimal(18,4),
  `MarkNum` int,
  `MarkCoordinate` text,
  `MarkImgUrl` text,
  `ImgUrl` text,
  `ProductImgUrl` text,
  `GoodsData` text,
  `StockData` text,
  `UserData` text,
  `CreateDate` datetime,
  PRIMARY KEY (`CartId`)
);

CREATE TABLE `Category` (
  `CategoryId` varchar(64),
  `CategoryName` text,
  `ParentId` varchar(64),
  `SortCode` int,
  PRIMARY KEY (`CategoryId`)
);

CREATE TABLE `Channel` (
  `ChannelId` varchar(64),
  `ChannelName` text,
  PRIMARY KEY (`ChannelId`)
);

CREATE TABLE `Classification` (
  `ClassificationId` varchar(64),
  `ClassificationName` text,
  `SortCode` int,
  PRIMARY KEY (`ClassificationId`)
);

CREATE TABLE `Counter` (
  `CounterId` varchar(64),
  `FactoryId` varchar(64),
  `CounterName` text,
  `SortCode` int,
  `DeleteMark` int,
  `CreateDate` datetime,
  `CreateUserId` varchar(64),
  `ModifyDate` datetime,
  PRIMARY KEY (`CounterId`)
);

CREATE TABLE `CustomerAuthorize` (
  `ActionId` varchar(64),
  `GroupId` varchar(64),
  `NavName` text,
  `ActionType` text,
  `CreateDate` datetime,
  `ModifyDate` datetime
);

CREATE TABLE `CustomerBrandChannel` (
  `ChannelId` varchar(64),
  `BrandId` varchar(64),
  `ChannelName` text,
  `ChannelAliasName` text,
  `ImgUrliPhone` text,
  `ImgUrliPad` text,
  `ImgUrlWeb` text,
  `SortCode` int
);

CREATE TABLE `CustomerContact` (
  `CustomerContactId` varchar(64),
  `CustomerId` varchar(64),
  `UserName` text,
  `UserPassword` text,
  `Avatar` text,
  `Contact` text,
  `Gender` int,
  `Mobile` text,
  `Tel` text,
  `Fax` text,
  `QQ` text,
  `Email` text,
  `Wechat` text,
  `Hobby` text,
  `GroupId` varchar(64),
  `SmsMobile` text,
  `CheckMark` int,
  `IsSys` int,
  `DeleteMark` int,
  `EnabledMark` int,
  `CreateDate` datetime,
  `CreateUserId` varchar(64),
  `CreateUserName` text,
  `ModifyDate` datetime,
  PRIMARY KEY (`CustomerContactId`)
);

CREATE TABLE `Customer` (
  `CustomerId` varchar(64),
  `EnCode` text,
  `FullName` text,
  `ShortName` text,
  `ParentId` varchar(64),
  `Layer` int,
  `ClassList` text,
  `BrandId` varchar(64),
  `Province` text,
  `City` text,
  `County` text,
  `Street` text,
  `CompanyAddress` text,
  `Contact` text,
  `Mobile` text,
  `Tel` text,
  `Fax` text,
  `QQ` text,
  `Email` text,
  `Wechat` text,
  `Hobby` text,
  `LegalPerson` text,
  `CompanySite` text,
  `CompanyDesc` text,
  `Description` text,
  `LegalPersonIdUrl` text,
  `BusinessLicenseUrl` text,
  `BusinessCardUrl` text,
  `RegUrl` text,
  `CheckMark` int,
  `AuthorizationMark` int,
  `AuthorizationAmount` decimal(18,4),
  `GoldTagMark` int,
  `CertificateMark` int,
  `LetteringMark` int,
  `MatchMark` int,
  `TimeOpenMark` int,
  `PicturetagMark` int,
  `DeleteMark` int,
  `EnabledMark` int,
  `CreateDate` datetime,
  `CreateUserId` varchar(64),
  `CreateUserName` text,
  `ModifyDate` datetime,
  `ModifyUserId` varchar(64),
  `ModifyUserName` text,
  PRIMARY KEY (`CustomerId`)
);

CREATE TABLE `CustomerOpenTime` (
  `ChannelId` varchar(64),
  `CustomerId` varchar(64),
  `OpenUnit` int,
  `OpenDays` text,
  `OpenTimeStart` time,
  `OpenTimeEnd` time
);

CREATE TABLE `CustomerRemark` (
  `ChannelId` varchar(64),
  `CustomerId` varchar(64),
  `Remark` text
);

CREATE TABLE `Diamond` (
  `DiamondId` varchar(64),
  `Status` int,
  `Certificate` text,
  `Label` text,
  `Shape` text,
  `Carat` decimal(18,4),
  `Color` text,
  `Clarity` text,
  `Cut` text,
  `Polish` text,
  `Symmetry` text,
  `Fluorescence` text,
  `Wide` decimal(18,4),
  `Depth` decimal(18,4),
  `Meas` text,
  PRIMARY KEY (`DiamondId`)
);

CREATE TABLE `FactoryContact` (
  `FactoryContactId` varchar(64),
  `CustomerId` varchar(64),
  `FactoryId` varchar(64),
  `FullName` text,
  `SortCode` int,
  `EditMark` int,
  `DiamondDiscount` decimal(18,4),
  `RingDiscount` decimal(18,4),
  `StockDiscount` decimal(18,4),
  `DiamondDiscountType` int,
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`FactoryContactId`)
);

CREATE TABLE `FactoryProductCategory` (
  `FactoryProductCategoryId` varchar(64),
  `CustomerId` varchar(64),
  `FactoryId` varchar(64),
  `CategoryId` varchar(64),
  `CategoryName` text,
  `ParentId` varchar(64),
  `SortCode` int,
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`FactoryProductCategoryId`)
);

CREATE TABLE `FactoryProductChannel` (
  `FactoryProductChannelId` varchar(64),
  `CustomerId` varchar(64),
  `FactoryId` varchar(64),
  `ChannelId` varchar(64),
  `ChannelName` text,
  `SortCode` int,
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`FactoryProductChannelId`)
);

CREATE TABLE `FactoryProductDiamond` (
  `FactoryProductDiamondId` varchar(64),
  `CustomerId` varchar(64),
  `FactoryId` varchar(64),
  `Spot` text,
  `Label` text,
  `Color` text,
  `Clarity` text,
  `Cut` text,
  `Polish` text,
  `Symmetry` text,
  `Fluorescence` text,
  `Shape` text,
  `CaratStart` decimal(18,4),
  `CaratEnd` decimal(18,4),
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`FactoryProductDiamondId`)
);

CREATE TABLE `FactoryProductGoldTypeItem` (
  `FactoryProductGoldTypeItemId` varchar(64),
  `CustomerId` varchar(64),
  `FactoryId` varchar(64),
  `GoldTypeId` varchar(64),
  `GoldTypeName` text,
  `GoldTypeItemId` varchar(64),
  `GoldTypeItemName` text,
  `Price` decimal(18,4),
  `SortCode` int,
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`FactoryProductGoldTypeItemId`)
);

CREATE TABLE `FactoryProductMain` (
  `FactoryProductMainId` varchar(64),
  `CustomerId` varchar(64),
  `FactoryId` varchar(64),
  `ProductId` varchar(64),
  `SortCode` int,
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`FactoryProductMainId`)
);

CREATE TABLE `FactoryProductTag` (
  `FactoryProductTagId` varchar(64),
  `CustomerId` varchar(64),
  `FactoryId` varchar(64),
  `TagId` varchar(64),
  `TagName` text,
  `TagItemId` varchar(64),
  `TagItemName` text,
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`FactoryProductTagId`)
);

CREATE TABLE `GoldType` (
  `GoldTypeId` varchar(64),
  `GoldTypeName` text,
  `SortCode` int,
  PRIMARY KEY (`GoldTypeId`)
);

CREATE TABLE `GoldTypeItem` (
  `GoldTypeItemId` varchar(64),
  `GoldTypeId` varchar(64),
  `GoldTypeItemName` text,
  `GoldTypeName` text,
  `Price` decimal(18,4),
  `SortCode` int,
  PRIMARY KEY (`GoldTypeItemId`)
);

CREATE TABLE `ImageAlbums` (
  `ImageAlbumsId` varchar(64),
  `ProductId` varchar(64),
  `OriginalPath` text,
  `SortCode` int,
  `CreateDate` datetime,
  PRIMARY KEY (`ImageAlbumsId`)
);

CREATE TABLE `MainStone` (
  `MainStoneId` varchar(64),
  `MainStoneName` text,
  `SortCode` int,
  PRIMARY KEY (`MainStoneId`)
);

CREATE TABLE `Manufacturers` (
  `FactoryId` varchar(64),
  `FullName` text,
  `SortCode` int,
  `CreateDate` datetime
);

CREATE TABLE `OrderPurchaseEntry` (
  `OrderPurchaseEntryId` varchar(64),
  `OrderPurchaseId` varchar(64),
  `ProductId` varchar(64),
  `ProductCode` text,
  `InternalGoodsNo` text,
  `InternalNo` text,
  `ProductName` text,
  `ImgUrl` text,
  `ChannelId` varchar(64),
  `GoldTypeItemId` varchar(64),
  `CategoryId` varchar(64),
  `ProductGoldWeight` text,
  `Number` text,
  `Length` text,
  `Width` text,
  `Print` text,
  `GoldWeight` decimal(18,4),
  `Quantity` int,
  `RealQuantity` int,
  `RealTotalGoldWeight` decimal(18,4),
  `SortCode` int,
  `Description` text,
  `EnabledMark` int,
  `DeleteMark` int,
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`OrderPurchaseEntryId`)
);

CREATE TABLE `OrderState` (
  `OrderId` varchar(64),
  `ActionType` text,
  `CreateDate` datetime,
  `CreateUserId` varchar(64),
  `CreateUserName` text
);

CREATE TABLE `ProductCategory` (
  `ProductCategoryId` varchar(64),
  `FactoryId` varchar(64),
  `CategoryId` varchar(64),
  `SortCode` int,
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`ProductCategoryId`)
);

CREATE TABLE `ProductChannel` (
  `ProductChannelId` varchar(64),
  `FactoryId` varchar(64),
  `ChannelId` varchar(64),
  `SortCode` int,
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`ProductChannelId`)
);

CREATE TABLE `ProductGoldTypeItem` (
  `ProductGoldTypeItemId` varchar(64),
  `FactoryId` varchar(64),
  `GoldTypeItemId` varchar(64),
  `Price` decimal(18,4),
  `AutoExecGoldPriceMark` int,
  `SortCode` int,
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`ProductGoldTypeItemId`)
);

CREATE TABLE `ProductMain` (
  `ProductId` varchar(64),
  `FactoryId` varchar(64),
  `ChannelId` varchar(64),
  `CategoryId` varchar(64),
  `GoldTypeItemId` varchar(64),
  `ClassificationId` varchar(64),
  `CategoryItemId` varchar(64),
  `GoodsNo` text,
  `Title` text,
  `Content` text,
  `Fee` decimal(18,4),
  `AddFee` decimal(18,4),
  `FeeUnit` text,
  `GoldWeight` decimal(18,4),
  `GoldWeightB` decimal(18,4),
  `Price` decimal(18,4),
  `SortCode` int,
  `TopMark` int,
  `NewMark` int,
  `FineMark` int,
  `SpecialMark` int,
  `WatermarkMark` int,
  `DownDay` int,
  `ImgUrl` text,
  `CounterId` varchar(64),
  `Unit` text,
  `StockQuantity` int,
  `BookQuantity` int,
  `WarningQuantity` int,
  `CycleDay` int,
  `ZhaiYao` text,
  `MainStoneId` varchar(64),
  `Tags` text,
  `Size` text,
  `GoodsOption` text,
  `InternalGoodsNo` text,
  `InternalNo` text,
  `DeleteMark` int,
  `DeleteDate` datetime,
  `CreateDate` datetime,
  `CreateUserId` varchar(64),
  `CreateUserName` text,
  `ModifyDate` datetime,
  `ModifyUserId` varchar(64),
  `ModifyUserName` text
);

CREATE TABLE `ProductMainStone` (
  `ProductMainStoneId` varchar(64),
  `FactoryId` varchar(64),
  `MainStoneId` varchar(64),
  `SortCode` int,
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`ProductMainStoneId`)
);

CREATE TABLE `ProductTag` (
  `ProductTagId` varchar(64),
  `FactoryId` varchar(64),
  `TagId` varchar(64),
  `SortCode` int,
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`ProductTagId`)
);

CREATE TABLE `ProductTagItem` (
  `ProductTagItemId` varchar(64),
  `FactoryId` varchar(64),
  `TagItemId` varchar(64),
  `SortCode` int,
  `CreateDate` datetime,
  `ModifyDate` datetime,
  PRIMARY KEY (`ProductTagItemId`)
);

CREATE TABLE `Stock` (
  `StockId` varchar(64),
  `FactoryId` varchar(64),
  `Barcode` text,
  `Status` int,
  `StockType` int,
  `MainStoneName` text,
  `GoldTypeName` text,
  `CategoryName` text,
  `GoodsNo` text,
  `Certificate` text,
  `TotalGoldWeight` decimal(18,4),
  `GoldWeight` decimal(18,4),
  `AccessoriesGoldWeight` decimal(18,4),
  `GoldPrice` decimal(18,4),
  `GoldLoss` decimal(18,4),
  `GoldWeightPrice` decimal(18,4),
  `Size` decimal(18,4),
  `Accessories1Type` int,
  `Accessories1Name` text,
  `Accessories1Quantity` int,
  `Accessories1Weight` decimal(18,4),
  `Accessories1Price` decimal(18,4),
  `Accessories2Type` int,
  `Accessories2Name` text,
  `Accessories2Quantity` int,
  `Accessories2Weight` decimal(18,4),
  `Accessories2Price` decimal(18,4),
  `MainStoneType` int,
  `MainStoneNo` text,
  `MainStoneSize` text,
  `MainStoneQuantity` int,
  `MainStoneWeight` decimal(18,4),
  `MainStoneUnit` text,
  `MainStoneShape` text,
  `MainStoneColor` text,
  `MainStoneClea` text,
  `MainStoneCut` text,
  `MainStoneUnitPrice` decimal(18,4),
  `MainStonePrice` decimal(18,4),
  `Deputy1StoneType` int,
  `Deputy1StoneName` text,
  `Deputy1StoneNo` text,
  `Deputy1StoneSize` text,
  `Deputy1StoneQuantity` int,
  `Deputy1StoneWeight` decimal(18,4),
  `Deputy1StoneUnit` text,
  `Deputy1StoneShape` text,
  `Deputy1StoneColor` text,
  `Deputy1StoneClea` text,
  `Deputy1StoneCut` text,
  `Deputy1StoneUnitPrice` decimal(18,4),
  `Deputy1StonePrice` decimal(18,4),
  `Deputy2StoneType` int,
  `Deputy2StoneName` text,
  `Deputy2StoneNo` text,
  `Deputy2StoneSize` text,
  `Deputy2StoneQuantity` int,
  `Deputy2StoneWeight` decimal(18,4),
  `Deputy2StoneUnit` text,
  `Deputy2StoneShape` text,
  `Deputy2StoneColor` text,
  `Deputy2StoneClea` text,
  `Deputy2StoneCut` text,
  `Deputy2StoneUnitPrice` decimal(18,4),
  `Deputy2StonePrice` decimal(18,4),
  `FeeType` int,
  `FeeName` text,
  `FeePrice` decimal(18,4),
  `CertificatePrice` decimal(18,4),
  `OtherPrice` decimal(18,4),
  `Price` decimal(18,4),
  `Cost` decimal(18,4),
  `Remarks` text,
  `CreateDate` datetime,
  `CreateUserId` varchar(64),
  `ModifyDate` datetime,
  `ModifyUserId` varchar(64),
  PRIMARY KEY (`StockId`)
);

CREATE TABLE `TagAlbums` (
  `TagAlbumsId` varchar(64),
  `ProductId` varchar(64),
  `TagItemId` varchar(64),
  `TagItemName` text,
  `CreateDate` datetime,
  PRIMARY KEY (`TagAlbumsId`)
);

CREATE TABLE `Tag` (
  `TagId` varchar(64),
  `FactoryId` varchar(64),
  `TagName` text,
  `SortCode` int,
  PRIMARY KEY (`TagId`)
);

CREATE TABLE `TagItem` (
  `TagItemId` varchar(64),
  `TagId` varchar(64),
  `TagItemName` text,
  `SortCode` int,
  PRIMARY KEY (`TagItemId`)
);

CREATE TABLE `UserContact` (
  `UserContactId` varchar(64),
  `FactoryId` varchar(64),
  `UserName` text,
  `UserPassword` text,
  `Contact` text,
  `Gender` int,
  `Mobile` text,
  `Tel` text,
  `QQ` text,
  `Email` text,
  `Avatar` text,
  `SysMark` int,
  `DeleteMark` int,
  `CreateDate` datetime,
  PRIMARY KEY (`UserContactId`)
);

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

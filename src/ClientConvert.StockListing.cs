/*
 * Turns a sequence of stock records into client response entities, one per record, in input order.
 * Each record's fields are copied with null numbers replaced by 0 and some weights and fees
 * rounded. A readable StockParameter text is also assembled per record. StockType 1 gets a
 * gold-weight description, a fee suffix and an optional total labour fee taken from brand fee
 * bands that match the product's classification. Any other type gets a setting-style description.
 * Both then append supporting-stone and accessory segments, and with StockType 2 and IsFirst 1
 * only the first record is converted.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LeaRun.Application.Busines;
using LeaRun.Application.Entity;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Data.Repository;
using LeaRun.Util;
using LeaRun.Application.Busines.CustomerManage;
using LeaRun.Application.Busines.SystemManage;
using LeaRun.Util.Operat.Json;
using LeaRun.Application.Entity.PublicInfoManage;
using LeaRun.Application.Busines.BudgetManage;
using LeaRun.Application.Busines.ProductManage;
using LeaRun.Application.Busines.DepartmentManage;
using LeaRun.Cache.Factory;
using LeaRun.Application.Entity.CustomerManage;
using EVRADOR.Aliyun.SDK;
using LeaRun.Application.Entity.SystemManage;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Application.Entity.DepartmentManage;
using EVRADOR.Aliyun.SDK.CDNAPI;

namespace EVRADOR.ConvertObject
{
    public partial class ClientConvert
    {

         /// <summary>
         /// BrandGoldFees and product are read only in the StockType 1 branch, and when product is
         /// non-null BrandGoldFees is queried directly, so a caller passing product must also pass
         /// the fee list; brandId only changes the StockType 1 text.
         /// </summary>
         public static List<ResClientGetListKTStockEntity> ResToGetListKTStock(IEnumerable<FlyStockEntity> StockEntityList, int StockType, int IsFirst, string brandId = null,IEnumerable<BrandGoldFeeEntity> BrandGoldFees=null,ProductMainEntity product=null)
        {
            List<ResClientGetListKTStockEntity> stockList = new List<ResClientGetListKTStockEntity>();
            foreach (var item in StockEntityList)
            {
                ResClientGetListKTStockEntity stockEntity = ResClientGetListKTStockEntity.GetEntity();
                stockEntity.StockId = item.StockId;
                stockEntity.FactoryId = item.FactoryId;
                // Nullable fields are flattened to 0 here and below, so a client cannot tell a
                // missing value from a real zero.
                stockEntity.Status = item.Status.HasValue ? item.Status.Value : 0;
                stockEntity.Barcode = item.Barcode;
                stockEntity.MainStoneName = item.MainStoneName;
                stockEntity.GoldTypeName = item.GoldTypeName;
                stockEntity.CategoryName = item.CategoryName;
                stockEntity.GoodsNo = item.GoodsNo;
                // The value is rounded to 2 decimals. Null becomes 0.
                stockEntity.TotalGoldWeight = item.TotalGoldWeight.HasValue ? Decimal.Round(item.TotalGoldWeight.Value,2) : 0;
                stockEntity.GoldWeight = item.GoldWeight.HasValue ? Decimal.Round(item.GoldWeight.Value, 2) : 0;
                stockEntity.GoldPrice = item.GoldPrice.HasValue ? item.GoldPrice.Value : 0;
                stockEntity.GoldLoss = item.GoldLoss.HasValue ? item.GoldLoss.Value : 0;
                stockEntity.Size = item.Size.HasValue ? item.Size.Value : 0;
                stockEntity.MainStoneWeight = item.MainStoneWeight;
                stockEntity.Deputy1StoneName = item.Deputy1StoneName;
                stockEntity.Deputy1StoneQuantity = item.Deputy1StoneQuantity.HasValue ? item.Deputy1StoneQuantity.Value : 0;
                stockEntity.Deputy1StoneWeight = item.Deputy1StoneWeight.HasValue ? item.Deputy1StoneWeight.Value : 0;
                stockEntity.Deputy1StoneUnit = item.Deputy1StoneUnit;
                stockEntity.Deputy2StoneName = item.Deputy2StoneName;
                stockEntity.Deputy2StoneQuantity = item.Deputy2StoneQuantity.HasValue ? item.Deputy2StoneQuantity.Value : 0;
                stockEntity.Deputy2StoneWeight = item.Deputy2StoneWeight.HasValue ? item.Deputy2StoneWeight.Value : 0;
                stockEntity.Deputy2StoneUnit = item.Deputy2StoneUnit;
                stockEntity.Deputy3StoneName = item.Deputy3StoneName;
                stockEntity.Deputy3StoneQuantity = item.Deputy3StoneQuantity.HasValue ? item.Deputy3StoneQuantity.Value : 0;
                stockEntity.Deputy3StoneWeight = item.Deputy3StoneWeight.HasValue ? item.Deputy3StoneWeight.Value : 0;
                stockEntity.Deputy3StoneUnit = item.Deputy3StoneUnit;
                stockEntity.Deputy4StoneName = item.Deputy4StoneName;
                stockEntity.Deputy4StoneQuantity = item.Deputy4StoneQuantity.HasValue ? item.Deputy4StoneQuantity.Value : 0;
                stockEntity.Deputy4StoneWeight = item.Deputy4StoneWeight.HasValue ? item.Deputy4StoneWeight.Value : 0;
                stockEntity.Deputy4StoneUnit = item.Deputy4StoneUnit;
                stockEntity.DeputyStoneQuantity = item.DeputyStoneQuantity.HasValue ? item.DeputyStoneQuantity.Value : 0;
                stockEntity.DeputyStoneWeight = item.DeputyStoneWeight.HasValue ? item.DeputyStoneWeight.Value : 0;
                stockEntity.OtherPrice = item.OtherPrice.HasValue ? item.OtherPrice.Value : 0;
                stockEntity.Cost = item.Cost.HasValue ? item.Cost.Value : 0;
                // Convert.ToInt32 rounds to the nearest whole number with ties to even rather than
                // truncating, e.g. 98.5 gives 98 and 99.5 gives 100; PriceA, PriceB and PriceC go
                // through the same conversion without a HasValue guard.
                stockEntity.SupplyPrice = item.Price.HasValue ? Convert.ToInt32(item.Price) : 0;
                stockEntity.EnterprisePrice = Convert.ToInt32(item.PriceA);
                stockEntity.AgentPrice = Convert.ToInt32(item.PriceB);
                stockEntity.Price = Convert.ToInt32(item.PriceC);
                stockEntity.Remarks = item.Remarks;
                stockEntity.SortCode = item.SortCode.HasValue ? item.SortCode.Value : 0;
                stockEntity.CreateDate = CommonMethod.DateToString(item.CreateDate);
                stockEntity.ModifyDate = CommonMethod.DateToString(item.ModifyDate);
                stockEntity.SubtotalsA = item.SubtotalsA;
                stockEntity.SubtotalsB = item.SubtotalsB;
                stockEntity.SizeStr = item.SizeStr;
                stockEntity.InnerNumber = item.InnerNumber;
                stockEntity.FeePrice = item.FeePrice.HasValue? Decimal.Round(item.FeePrice.Value, 2):0;
                // This second assignment replaces the unrounded OtherPrice set earlier, so the
                // client receives the 2-decimal value.
                stockEntity.OtherPrice = item.OtherPrice.HasValue ? Decimal.Round(item.OtherPrice.Value, 2) : 0;
                #region 产品参数组装
                if (StockType == 1)//克金
                {
                    // Records of this one brand id get the same text without the gold type
                    // segment; every other brand id, including null, takes the else branch.
                    if (brandId == "971ca80a-ca1a-4813-beff-35ad07ee5567")
                    {
                        stockEntity.StockParameter = item.MainStoneName + "（" + item.Barcode + "）" + item.CategoryName + "，总克重：" + item.TotalGoldWeight + "，净金重：" + item.GoldWeight + "g，";
                    }
                    else
                    {
                        stockEntity.StockParameter = item.MainStoneName + "（" + item.Barcode + "）" + item.CategoryName + "，成色：" + item.GoldTypeName + "，总克重：" + item.TotalGoldWeight + "，净金重：" + item.GoldWeight + "g，";
                    }
                    if(!string.IsNullOrEmpty(item.SubtotalsB))
                    {
                        stockEntity.StockParameter = stockEntity.StockParameter + "规格：" + item.SubtotalsB + "，";
                    }                  
                    // SizeStr is used only when SubtotalsB is empty, so at most one spec segment
                    // is added.
                    if (!string.IsNullOrEmpty(item.SizeStr) && string.IsNullOrEmpty(item.SubtotalsB))
                    {
                        stockEntity.StockParameter = stockEntity.StockParameter + "规格：" + item.SizeStr + "，";
                    } 
                    if(!string.IsNullOrEmpty(item.InnerNumber))
                    {
                        stockEntity.StockParameter = stockEntity.StockParameter + "编码NO：" + item.InnerNumber + "，";
                    }
                    // Drops the trailing full-width comma left by the last appended segment before
                    // the fee suffix is added.
                    stockEntity.StockParameter = stockEntity.StockParameter.Substring(0, stockEntity.StockParameter.Length - 1);
                    // Decimal.Round defaults to banker's rounding, so an OtherPrice of 12.25 gives
                    // 12.2 and the suffix reads "/F12.2".
                    decimal Fee = item.OtherPrice.HasValue ? Decimal.Round(item.OtherPrice.Value, 1) : 0;
                    stockEntity.StockParameter = stockEntity.StockParameter + "/F" + Fee.ToString();

                    string gongFee = "";
                    double dGongFee = 0;
                    if (product != null)
                    {

                        // Fee bands are half-open ranges, StartValue inclusive and EndValue
                        // exclusive, and must share the product's ClassificationId; CategoryId 1
                        // bands are keyed by gold weight, CategoryId 2 by OtherPrice, and the
                        // first match in list order wins. A null GoldWeight or OtherPrice matches
                        // no band because lifted comparisons with null are false.
                        var GoldWeightFee = BrandGoldFees.FirstOrDefault(p => p.CategoryId == 1 && p.StartValue <=item.GoldWeight && p.EndValue >item.GoldWeight && p.GoldCategory==product.ClassificationId);
                        var BasePriceFee = BrandGoldFees.FirstOrDefault(p => p.CategoryId == 2 && p.StartValue <= item.OtherPrice && p.EndValue > item.OtherPrice && p.GoldCategory ==product.ClassificationId );
                        if (GoldWeightFee != null)
                        {
                            // Each band's contribution is rounded up to a whole number before
                            // summing, e.g. fee 12 × weight 3.45 = 41.4 becomes 42.
                            dGongFee += Math.Ceiling(double.Parse((GoldWeightFee.GoldFee * item.GoldWeight).ToString()));
                        }
                        if (BasePriceFee != null)
                        {
                            // The OtherPrice band's fee is still multiplied by gold weight; the ??
                            // 0 makes a null product count as 0, e.g. 5 × 3.45 = 17.25 becomes 18.
                            dGongFee += Math.Ceiling(double.Parse(( BasePriceFee.GoldFee * item.GoldWeight ?? 0).ToString()));
                        }
                        if (dGongFee > 0)
                        {
                            // The summed fee is rounded up to the next multiple of 10: 42 + 18 =
                            // 60 stays 60, while a sum of 61 becomes 70.
                            gongFee = "，总工费：" + int.Parse((Math.Ceiling(decimal.Parse(dGongFee.ToString())/ 10) * 10).ToString());
                        }
                    }
                    
                    // The period is always appended, so the StockType 1 text ends with "." before
                    // the stone segments are added.
                    stockEntity.StockParameter = stockEntity.StockParameter+ gongFee + ".";
                }
                else//镶嵌款
                {
                    // Any StockType other than 1 takes this format; MainStoneWeight is rounded to
                    // a whole number, and null GoldWeight or Size print as empty text.
                    stockEntity.StockParameter = item.MainStoneName + "（" + item.Barcode + "）" + item.CategoryName + "，成色：" + item.GoldTypeName + "，金重约：" + item.GoldWeight + "g"
                        + "，镶口：" + Convert.ToInt32(item.MainStoneWeight) + "分，手寸：" + item.Size + "#，";
                }
                // Each optional segment below is appended only when its quantity is above 0, and a
                // null quantity counts as not above 0; each segment ends in a full-width comma.
                if (item.DeputyStoneQuantity > 0)
                {
                    stockEntity.StockParameter += string.Format("总辅石：数量{0}粒 重量{1}，", item.DeputyStoneQuantity, item.DeputyStoneWeight);
                }
                if (item.Deputy1StoneQuantity > 0)
                {
                    stockEntity.StockParameter += string.Format("辅石1：{0} {1}粒 {2}{3}，", item.Deputy1StoneName, item.Deputy1StoneQuantity, item.Deputy1StoneWeight, item.Deputy1StoneUnit);
                }
                if (item.Deputy2StoneQuantity > 0)
                {
                    stockEntity.StockParameter += string.Format("辅石2：{0} {1}粒 {2}{3}，", item.Deputy2StoneName, item.Deputy2StoneQuantity, item.Deputy2StoneWeight, item.Deputy2StoneUnit);
                }
                if (item.Deputy3StoneQuantity > 0)
                {
                    stockEntity.StockParameter += string.Format("辅石3：{0} {1}粒 {2}{3}，", item.Deputy3StoneName, item.Deputy3StoneQuantity, item.Deputy3StoneWeight, item.Deputy3StoneUnit);
                }
                if (item.Deputy4StoneQuantity > 0)
                {
                    stockEntity.StockParameter += string.Format("辅石4：{0} {1}粒 {2}{3}，", item.Deputy4StoneName, item.Deputy4StoneQuantity, item.Deputy4StoneWeight, item.Deputy4StoneUnit);
                }
                if (item.Accessories1Quantity > 0)
                {
                    stockEntity.StockParameter += string.Format("配件1：{0} 数量{1} 重量{2}，", item.Accessories1Name, item.Accessories1Quantity, item.Accessories1Weight);
                }
                if (item.Accessories2Quantity > 0)
                {
                    stockEntity.StockParameter += string.Format("配件2：{0} 数量{1} 重量{2}，", item.Accessories2Name, item.Accessories2Quantity, item.Accessories2Weight);
                }
                // Removes the last character: the trailing comma of the final appended segment, or
                // the "." from the StockType 1 branch when no stone or accessory segment followed
                // it.
                stockEntity.StockParameter = stockEntity.StockParameter.Substring(0, stockEntity.StockParameter.Length - 1);
                stockList.Add(stockEntity);
                // The early return happens after the first entity has been added, so the result
                // holds exactly one item when the input is non-empty.
                if (StockType == 2 && IsFirst == 1)//镶嵌款只取第一条数据
                {
                    return stockList;
                }
                #endregion 产品参数组装
            }
            // An empty input yields an empty list, not null.
            return stockList;
        }
    }
}

/*
 * Hands out data-access objects for the shop's IDAL interfaces by loading, through reflection,
 * types from an assembly named in the DAL app setting. Each public Create method builds a full
 * type name from that setting plus a fixed suffix, passes it to CreateObject, and casts the result
 * to its interface. CreateObject asks DataCache for an instance stored under that type name and
 * only loads and instantiates the type on a miss, then stores it, so later calls across the
 * application get the same object while it stays cached. Load or construction failures come back
 * to the caller as null, not as exceptions.
 */
using System.Reflection;
using System.Configuration;
using VELTALIX.Shop.IDAL;

namespace VELTALIX.Shop.DALFactory
{
    /// <summary>
    /// Only static members; apart from AssemblyPath it keeps no state itself, and the created
    /// instances live in HttpRuntime.Cache through DataCache.
    /// </summary>
    public sealed class DataAccess
    {
        /// <summary>
        /// Read once, when the class is first used. The value is both the assembly name given to
        /// Assembly.Load and the namespace prefix of every type name, so the data-access classes
        /// must sit in a namespace spelled exactly like their assembly. If the key is absent the
        /// value is null, each type name becomes just the suffix, such as .Admin, and Assembly.Load
        /// with a null name throws, which the catch in CreateObject turns into a null result.
        /// </summary>
        private static readonly string AssemblyPath = ConfigurationManager.AppSettings["DAL"];  //从配置文件获取程序集名
        /// <summary>
        /// Loads and creates the type on each call without touching the cache, so each caller gets
        /// a fresh instance. CreateInstance uses the public parameterless constructor and returns
        /// null when no type has that name; any exception from loading or construction is swallowed
        /// into null too, so a caller can't tell the two cases apart.
        /// </summary>
        private static object CreateObjectNoCache(string AssemblyPath, string classNamespace)
        {
            try
            {
                return Assembly.Load(AssemblyPath).CreateInstance(classNamespace);
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// The cached path taken by every Create method. The cache key is the full type name alone,
        /// not paired with the assembly name, so any other HttpRuntime.Cache entry stored under the
        /// same string would be returned here and then cast by the caller.
        /// </summary>
        private static object CreateObject(string AssemblyPath, string classNamespace)
        {
            // A hit skips reflection entirely and returns the object stored by an earlier call.
            object Obj = DataCache.GetCache(classNamespace);
            // A miss also happens after the runtime removes the entry under memory pressure, since
            // the insert sets no expiry but leaves the entry removable; the type is then created
            // again and the new object takes its place.
            if (Obj == null)
            {
                // Two threads that miss together each create an instance, and the later Insert
                // replaces the earlier one, so for a moment callers may hold different objects.
                try
                {
                    // With the setting Foo.Dal and the suffix .Admin, this loads the assembly
                    // Foo.Dal and creates an instance of Foo.Dal.Admin.
                    Obj = Assembly.Load(AssemblyPath).CreateInstance(classNamespace);
                    // If CreateInstance found no type, Obj is null here, and Cache.Insert rejects
                    // a null value by throwing; the empty catch absorbs that, nothing is stored,
                    // and null is returned, so the next call tries to load the type again.
                    DataCache.SetCache(classNamespace, Obj);
                }
                catch
                {
                }
            }
            // Null when the type is missing or when loading or construction threw.
            return Obj;
        }

        #region Create IDAL
        /// <summary>
        /// Every Create method below follows this pattern; the suffix string, not the method or
        /// interface name, decides which class is loaded, so it must equal the class name in the
        /// configured assembly.
        /// </summary>
        public static ISysManage CreateSysManage()
        {
            // With the setting Foo.Dal this gives Foo.Dal.SysManage, which is both the type name
            // loaded and the cache key.
            string classNamespace = AssemblyPath + ".SysManage";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            // A null result casts to null without error, while an object whose type doesn't
            // implement ISysManage raises InvalidCastException here, outside the catch in
            // CreateObject.
            return (ISysManage)Obj;
        }

        /// <summary>
        /// The same cached instance is returned to every caller until it is evicted, so the object
        /// is shared across requests and threads.
        /// </summary>
        public static IAdmin CreateAdmin()
        {
            string classNamespace = AssemblyPath + ".Admin";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IAdmin)Obj;
        }

        public static IAreaCN CreateAreaCN()
        {
            string classNamespace = AssemblyPath + ".AreaCN";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IAreaCN)Obj;
        }

        public static IAreaDetailCN CreateAreaDetailCN()
        {
            string classNamespace = AssemblyPath + ".AreaDetailCN";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IAreaDetailCN)Obj;
        }

        /// <summary>
        /// Article and ArticleType differ only by suffix, yet they produce separate keys and
        /// separate cached objects, because the whole name is the key.
        /// </summary>
        public static IArticle CreateArticle()
        {
            string classNamespace = AssemblyPath + ".Article";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IArticle)Obj;
        }

        public static IArticleType CreateArticleType()
        {
            string classNamespace = AssemblyPath + ".ArticleType";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IArticleType)Obj;
        }

        public static IBank CreateBank()
        {
            string classNamespace = AssemblyPath + ".Bank";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IBank)Obj;
        }

        public static ICommentForm CreateCommentForm()
        {
            string classNamespace = AssemblyPath + ".CommentForm";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (ICommentForm)Obj;
        }

        public static ICommentInfo CreateCommentInfo()
        {
            string classNamespace = AssemblyPath + ".CommentInfo";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (ICommentInfo)Obj;
        }

        public static ICommentReply CreateCommentReply()
        {
            string classNamespace = AssemblyPath + ".CommentReply";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (ICommentReply)Obj;
        }

        public static IDeliver CreateDeliver()
        {
            string classNamespace = AssemblyPath + ".Deliver";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IDeliver)Obj;
        }

        public static IDeliveryAreaSet CreateDeliveryAreaSet()
        {
            string classNamespace = AssemblyPath + ".DeliveryAreaSet";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IDeliveryAreaSet)Obj;
        }

        public static IDeliveryMode CreateDeliveryMode()
        {
            string classNamespace = AssemblyPath + ".DeliveryMode";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IDeliveryMode)Obj;
        }

        public static IDeliveryUserAddress CreateDeliveryUserAddress()
        {
            string classNamespace = AssemblyPath + ".DeliveryUserAddress";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IDeliveryUserAddress)Obj;
        }

        public static IMembers CreateMembers()
        {
            string classNamespace = AssemblyPath + ".Members";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IMembers)Obj;
        }

        public static IMembersInfo CreateMembersInfo()
        {
            string classNamespace = AssemblyPath + ".MembersInfo";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IMembersInfo)Obj;
        }

        public static IMembersRank CreateMembersRank()
        {
            string classNamespace = AssemblyPath + ".MembersRank";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IMembersRank)Obj;
        }

        public static IOperation CreateOperation()
        {
            string classNamespace = AssemblyPath + ".Operation";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IOperation)Obj;
        }

        public static IPayMethod CreatePayMethod()
        {
            string classNamespace = AssemblyPath + ".PayMethod";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IPayMethod)Obj;
        }

        public static IPowerToRoles CreatePowerToRoles()
        {
            string classNamespace = AssemblyPath + ".PowerToRoles";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IPowerToRoles)Obj;
        }

        public static IPrivileges CreatePrivileges()
        {
            string classNamespace = AssemblyPath + ".Privileges";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IPrivileges)Obj;
        }

        public static IProductAuction CreateProductAuction()
        {
            string classNamespace = AssemblyPath + ".ProductAuction";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IProductAuction)Obj;
        }

        public static IProductBrand CreateProductBrand()
        {
            string classNamespace = AssemblyPath + ".ProductBrand";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IProductBrand)Obj;
        }

        public static IProductClass CreateProductClass()
        {
            string classNamespace = AssemblyPath + ".ProductClass";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IProductClass)Obj;
        }

        public static IProductProperty CreateProductProperty()
        {
            string classNamespace = AssemblyPath + ".ProductProperty";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IProductProperty)Obj;
        }

        /// <summary>
        /// The name match in CreateInstance is case-sensitive with this overload, so the suffix's
        /// spelling and casing must equal the class name exactly.
        /// </summary>
        public static IProducts CreateProducts()
        {
            string classNamespace = AssemblyPath + ".Products";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IProducts)Obj;
        }

        public static IProductTuanGou CreateProductTuanGou()
        {
            string classNamespace = AssemblyPath + ".ProductTuanGou";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IProductTuanGou)Obj;
        }

        public static IProductUnit CreateProductUnit()
        {
            string classNamespace = AssemblyPath + ".ProductUnit";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IProductUnit)Obj;
        }

        public static IResource CreateResource()
        {
            string classNamespace = AssemblyPath + ".Resource";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IResource)Obj;
        }

        public static IRole CreateRole()
        {
            string classNamespace = AssemblyPath + ".Role";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IRole)Obj;
        }

        public static IShoppingCart CreateShoppingCart()
        {
            string classNamespace = AssemblyPath + ".ShoppingCard";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IShoppingCart)Obj;
        }

        public static ISiteConfig CreateSiteConfig()
        {
            string classNamespace = AssemblyPath + ".SiteConfig";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (ISiteConfig)Obj;
        }

        public static ISYS_Function_Cms CreateSYS_Function_Cms()
        {
            string classNamespace = AssemblyPath + ".SYS_Function_Cms";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (ISYS_Function_Cms)Obj;
        }
        public static ISYS_Template CreateSYS_Template()
        {
            string classNamespace = AssemblyPath + ".SYS_Template";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (ISYS_Template)Obj;
        }
        public static ISYS_Order CreateSYS_Order()
        {
            string classNamespace = AssemblyPath + ".SYS_Order";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (ISYS_Order)Obj;
        }
        public static ISYS_OrderDetails CreateSYS_OrderDetails()
        {
            string classNamespace = AssemblyPath + ".SYS_OrderDetails";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (ISYS_OrderDetails)Obj;
        }
        public static IProduct_Pic CreateProduct_Pic()
        {
            string classNamespace = AssemblyPath + ".Product_Pic";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IProduct_Pic)Obj;
        }

        #region 增加一批商城页 表现层对DALFactory 接口进行绑定
        /// <summary>
        /// Methods from here on follow the same pattern; adding one needs a matching interface in
        /// IDAL and a class with that exact name in the configured assembly.
        /// </summary>
        public static IUserToBank CreateUserToBank()
        {
            string classNamespace = AssemblyPath + ".UserToBank";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IUserToBank)Obj;
        }
        public static IReturnFromBonus CreateReturnFromBonus()
        {
            string classNamespace = AssemblyPath + ".ReturnFromBonus";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IReturnFromBonus)Obj;
        }
        public static IRebatesByBonus CreateRebatesByBonus()
        {
            string classNamespace = AssemblyPath + ".RebatesByBonus";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IRebatesByBonus)Obj;
        }
        public static IDailyDividend CreateDailyDividend()
        {
            string classNamespace = AssemblyPath + ".DailyDividend";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IDailyDividend)Obj;
        }
        public static IRecordOutRebates CreateRecordOutRebates()
        {
            string classNamespace = AssemblyPath + ".RecordOutRebates";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IRecordOutRebates)Obj;
        }
        public static IStarsByDay CreateStarsByDay()
        {
            string classNamespace = AssemblyPath + ".StarsByDay";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IStarsByDay)Obj;
        }
        public static IUserConsumption CreateUserConsumption()
        {
            string classNamespace = AssemblyPath + ".UserConsumption";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IUserConsumption)Obj;
        }
        public static IArea CreateArea()
        {
            string classNamespace = AssemblyPath + ".Area";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IArea)Obj;
        }
        public static IAgent CreateAgent()
        {
            string classNamespace = AssemblyPath + ".Agent";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IAgent)Obj;
        }
        public static IMessage CreateMessage()
        {
            string classNamespace = AssemblyPath + ".Message";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IMessage)Obj;
        }
        public static IReturnByDay CreateReturnByDay()
        {
            string classNamespace = AssemblyPath + ".ReturnByDay";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IReturnByDay)Obj;
        }
        public static ISYS_AgentOrderDetails CreateSYS_AgentOrderDetails()
        {
            string classNamespace = AssemblyPath + ".SYS_AgentOrderDetails";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (ISYS_AgentOrderDetails)Obj;
        }
        public static IOtherShop CreateOtherShop()
        {
            string classNamespace = AssemblyPath + ".OtherShop";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IOtherShop)Obj;
        }
        public static IOtherShopBuyRecord CreateOtherShopBuyRecord()
        {
            string classNamespace = AssemblyPath + ".OtherShopBuyRecord";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IOtherShopBuyRecord)Obj;
        }
        public static IProductParam CreateProductParam()
        {
            string classNamespace = AssemblyPath + ".ProductParam";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IProductParam)Obj;
        }
        public static IRebatesBySpread CreateRebatesBySpread()
        {
            string classNamespace = AssemblyPath + ".RebatesBySpread";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IRebatesBySpread)Obj;
        }
        public static IReturnFromSpread CreateReturnFromSpread()
        {
            string classNamespace = AssemblyPath + ".ReturnFromSpread";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IReturnFromSpread)Obj;
        }
        public static ISalesman CreateSalesman()
        {
            string classNamespace = AssemblyPath + ".Salesman";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (ISalesman)Obj;
        }
        public static IReturnCommission CreateReturnCommission()
        {
            string classNamespace = AssemblyPath + ".ReturnCommission";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IReturnCommission)Obj;
        }
        /// <summary>
        /// The interface IS_Record is paired with the class S_Record; only the suffix string takes
        /// part in loading, so the names need not line up.
        /// </summary>
        public static IS_Record CreateS_Record()
        {
            string classNamespace = AssemblyPath + ".S_Record";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IS_Record)Obj;
        }
        public static IProvinceTotal CreateProvinceTotal()
        {
            string classNamespace = AssemblyPath + ".ProvinceTotal";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IProvinceTotal)Obj;
        }
        public static ICityTotal CreateCityTotal()
        {
            string classNamespace = AssemblyPath + ".CityTotal";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (ICityTotal)Obj;
        }
        public static IDistrictTotal CreateDistrictTotal()
        {
            string classNamespace = AssemblyPath + ".DistrictTotal";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            return (IDistrictTotal)Obj;
        }
        public static IProductDelivery CreateProductDelivery()
        {
            string classNamespace = AssemblyPath + ".ProductDelivery";
            object Obj = CreateObject(AssemblyPath, classNamespace);
            // As in the other Create methods, a null result reaches the caller unchanged, and a
            // caller that uses it without a check fails with NullReferenceException on first use.
            return (IProductDelivery)Obj;
        }
        #endregion




        #endregion
    }
}

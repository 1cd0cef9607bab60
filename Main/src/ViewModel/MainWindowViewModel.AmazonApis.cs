/*
 * Runs test calls against the Amazon MWS Reports, Products and Orders APIs and stores what comes
 * back through DbManager or through CSV-import view models. Each test method takes the AMZN_TEST_*
 * credentials, builds an API manager for one marketplace and makes its first request. It then
 * follows NextToken pagination, handling each page before asking for the next. Report bodies are
 * streamed through GetReport into a MemoryStream, and TestAmazonGetReportById writes that stream
 * to the application-data folder and parses it as browse-tree XML or as CSV. TestAmazonAPIs
 * requests browse tree reports per stored marketplace, polls their status with a 45-second wait
 * and downloads the finished ones, and GenerateClass runs xsd.exe over one schema file.
 */
using Common;
using Main.DataObject;
using Main.Helper;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using MWSClientCsRuntime;
using MarketplaceWebServiceOrders;
using MarketplaceWebServiceOrders.Model;
using MarketplaceWebServiceProducts;
using MarketplaceWebServiceProducts.Model;
using MarketplaceWebServiceReports;
using MarketplaceWebServiceReports.Model;
using MahApps.Metro;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml;

namespace Main.ViewModel
{
    public partial class MainWindowViewModel : BaseViewModel
    {

        #region AmazonReportsAPIs

        /// <summary>
        /// Get ReportScheduleList
        /// </summary>
        private void TestAmazonGetReportScheduleListAPI()
        {
            // Fetches the first page of report schedules for the US marketplace and saves each
            // schedule keyed by seller id and marketplace id. If more pages exist, it hands the
            // NextToken to the overload below, which pages through the rest.
            string accessKey, secretKey, appName, appVersion, sellerId;
            MarketplaceEnum marketPlace;
            string marketplaceId;

            accessKey = AMZN_TEST_ACCESS_KEY;
            secretKey = AMZN_TEST_SECRET_KEY;
            appName = AMZN_TEST_APPNAME;
            appVersion = AMZN_TEST_APP_VERSION;
            sellerId = AMZN_TEST_SELLER_ID;
            marketPlace = MarketplaceEnum.US;
            // marketplaceId is the string id derived from the enum. It is the key the schedules
            // are stored under, while the manager itself receives the enum value.
            marketplaceId = AmznUtils.GetMarketPlaceID(marketPlace);

            MWSReportsAPIManager mwsReportsAPIManager = new MWSReportsAPIManager(accessKey, secretKey, appName, appVersion, sellerId, marketPlace, LogManager);

            try
            {
                GetReportScheduleListResponse mwsResponse = mwsReportsAPIManager.GetReportScheduleList();

                // A response with no result body ends the run quietly. The empty catch also
                // absorbs any API or database exception, so schedules saved before a failure stay
                // saved and later pages are never fetched.
                if (!mwsResponse.IsSetGetReportScheduleListResult())
                {
                    return;
                }

                if (mwsResponse.GetReportScheduleListResult.IsSetReportSchedule())
                {
                    List<ReportSchedule> schedules = mwsResponse.GetReportScheduleListResult.ReportSchedule;
                    foreach (ReportSchedule schedule in schedules)
                    {
                        DbManager.SaveReportSchedule(sellerId, marketplaceId, schedule);
                    }
                }

                // Only the first page comes from GetReportScheduleList; every later page must be
                // read with the ByNextToken call. The same manager and the same storage keys are
                // therefore passed forward.
                if (mwsResponse.GetReportScheduleListResult.IsSetNextToken())
                {
                    TestAmazonGetReportScheduleListAPI(mwsReportsAPIManager, sellerId, marketplaceId, mwsResponse.GetReportScheduleListResult.NextToken);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles one continuation page and calls itself again for each further token, so the
        /// nesting depth equals the number of extra pages. For example, a list split into 4 pages
        /// runs this overload 3 times, nested. Each level has its own catch, so an exception on
        /// page 3 stops paging while pages 1 and 2 stay saved.
        /// </summary>
        private void TestAmazonGetReportScheduleListAPI(MWSReportsAPIManager mwsReportsAPIManager, string sellerId, string marketplaceId, String nextToken)
        {
            try
            {
                GetReportScheduleListByNextTokenResponse mwsResponse = mwsReportsAPIManager.GetReportScheduleListByNextToken(nextToken);

                if (!mwsResponse.IsSetGetReportScheduleListByNextTokenResult())
                {
                    return;
                }

                if (mwsResponse.GetReportScheduleListByNextTokenResult.IsSetReportSchedule())
                {
                    List<ReportSchedule> schedules = mwsResponse.GetReportScheduleListByNextTokenResult.ReportSchedule;
                    foreach (ReportSchedule schedule in schedules)
                    {
                        DbManager.SaveReportSchedule(sellerId, marketplaceId, schedule);
                    }
                }

                // The token from this response replaces the one just used, and paging stops at the
                // first response that carries no NextToken.
                if (mwsResponse.GetReportScheduleListByNextTokenResult.IsSetNextToken())
                {
                    TestAmazonGetReportScheduleListAPI(mwsReportsAPIManager, sellerId, marketplaceId, mwsResponse.GetReportScheduleListByNextTokenResult.NextToken);
                }

            }
            catch (Exception)
            {
            }
        }

        private void TestAmazonGetReportById(ReportTypeEnum reportType)
        {
            // Picks the first finished (_DONE_) request of the given report type recorded for the
            // test seller in the US marketplace and downloads its report. The report is saved to a
            // file, and the browse tree XML or the listings CSV is then imported.
            string accessKey, secretKey, appName, appVersion, sellerId;
            MarketplaceEnum marketPlace;
            string marketplaceId;

            accessKey = AMZN_TEST_ACCESS_KEY;
            secretKey = AMZN_TEST_SECRET_KEY;
            appName = AMZN_TEST_APPNAME;
            appVersion = AMZN_TEST_APP_VERSION;
            sellerId = AMZN_TEST_SELLER_ID;
            marketPlace = MarketplaceEnum.US;
            marketplaceId = AmznUtils.GetMarketPlaceID(marketPlace);

            DataTable dt = DbManager.GetAllAmznReportRequests(sellerId, marketplaceId, reportType.ToString(), ReportProcessingStatusEnum._DONE_);

            // When no finished request of this type is recorded, nothing is downloaded and no file
            // is written.
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }

            // Only the first row is used; which request that is depends on the row order
            // GetAllAmznReportRequests returns.
            DataRow dr = dt.Rows[0];
            // The as cast yields null when the column does not hold a string, such as a DBNull
            // value.
            String generatedReportId = dr["GeneratedReportId"] as String;

            // The browse tree guide (_GET_XML_BROWSE_TREE_DATA_) is handled as XML. Every other
            // report type is copied to disk as a .csv file.
            string fileExtension = "csv";
            if (reportType == ReportTypeEnum._GET_XML_BROWSE_TREE_DATA_)
            {
                fileExtension = "xml";
            }

            MWSReportsAPIManager mwsReportsAPIManager = new MWSReportsAPIManager(accessKey, secretKey, appName, appVersion, sellerId, marketPlace, LogManager);

            // The manager's GetReport writes the report body into this in-memory stream. Each
            // branch below reads it and disposes it through its using block.
            Stream report = new MemoryStream();
            GetReportResponse mwsResponse = GetReport(mwsReportsAPIManager, generatedReportId, report);

            // For example, marketplace US, seller S1, generated report id 123 and a CSV type give
            // the name "US_S1_123.csv", because the enum contributes its member name.
            string fileName = marketPlace + "_" + sellerId + "_" + generatedReportId + "." + fileExtension;
            // The file goes to the roaming application-data folder. File.Create and
            // XmlDocument.Save replace an existing file of the same name, so downloading the same
            // report again overwrites the earlier copy.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), fileName);

            if (fileExtension.Equals("xml"))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver keeps the loader from fetching any external DTD or entity that
                // the report document references.
                xmlDoc.XmlResolver = null;

                using (report)
                {
                    xmlDoc.Load(report);
                }

                // The parsed document is written to disk before the nodes are walked, so the file
                // exists even when a node later fails to save.
                xmlDoc.Save(path);

                XmlNode parentNode = xmlDoc.DocumentElement;
                int count = 0;
                // Each direct child of the root element is handled as one browse node, and the
                // console shows progress as count/total, for example "Now processing: 3/250".
                foreach (XmlNode node in parentNode.ChildNodes)
                {
                    count++;
                    Console.WriteLine("Now processing: " + count + "/" + parentNode.ChildNodes.Count);
                    // SaveBrowseTreeGuideNode catches its own exceptions, so a malformed node is
                    // printed and skipped while the loop goes on with the next one.
                    SaveBrowseTreeGuideNode(marketplaceId, node);
                }
            }
            else
            {
                //At this point 'report' contains your report
                //Copy the report from your response into a FileStream
                using (report)
                {
                    using (FileStream fileStreamReport = File.Create(path))
                    {
                        // CopyTo copies from the stream's current position to its end into the
                        // newly created file.
                        report.CopyTo(fileStreamReport);
                    }
                }

                // Only the open listings (inventory) and merchant listings reports are imported
                // into the database. Other CSV reports are only saved to disk.
                if (reportType == ReportTypeEnum._GET_FLAT_FILE_OPEN_LISTINGS_DATA_)
                {
                    // Both imports read the file at path rather than the stream, so the file must
                    // be fully written and closed first; the using blocks above finish before this
                    // point.
                    SaveInventoryReportInDb(sellerId, marketplaceId, path);
                }
                else if (reportType == ReportTypeEnum._GET_MERCHANT_LISTINGS_DATA_)
                {
                    SaveListingsReportInDb(sellerId, marketplaceId, path);
                }
            }
        }

        /// <summary>
        /// Maps one browse-tree XML node to an AmznCategoryDO and saves it. Plain fields come
        /// straight from child elements, while child ids, attributes and refinements are flattened
        /// into delimited strings. Any exception is printed and the node is not saved, for example
        /// from a missing childNodes element or a non-numeric count attribute.
        /// </summary>
        private void SaveBrowseTreeGuideNode(string marketplaceId, XmlNode node)
        {
            try
            {
                AmznCategoryDO amznCategoryDO = new AmznCategoryDO();
                amznCategoryDO.MarketplaceId = marketplaceId;
                // GetNodeValue returns null for a missing element or one with no leading text, so
                // absent fields are stored as null instead of throwing.
                amznCategoryDO.NodeId = GetNodeValue(node.SelectSingleNode("browseNodeId"));
                amznCategoryDO.NodeName = GetNodeValue(node.SelectSingleNode("browseNodeName"));
                amznCategoryDO.NodeStoreContextName = GetNodeValue(node.SelectSingleNode("browseNodeStoreContextName"));
                amznCategoryDO.PathById = GetNodeValue(node.SelectSingleNode("browsePathById"));
                amznCategoryDO.PathByName = GetNodeValue(node.SelectSingleNode("browsePathByName"));
                amznCategoryDO.ProductTypeDefinitions = GetNodeValue(node.SelectSingleNode("productTypeDefinitions"));

                // When the node has no childNodes element, this yields null and the SelectNodes
                // call below throws; the catch then skips the whole node.
                XmlNode childNodesNode = node.SelectSingleNode("childNodes");

                StringBuilder sb = new StringBuilder();
                // Ids are joined with commas in document order, so <id>1</id><id>2</id><id>3</id>
                // gives "1,2,3". An empty childNodes element gives an empty string.
                foreach (XmlElement id in childNodesNode.SelectNodes("id"))
                {
                    string value = GetNodeValue(id);
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(value);
                }

                amznCategoryDO.ChildNodeIdsAsCSV = sb.ToString();

                sb = new StringBuilder();
                XmlElement attributesWrapperNodeElement = node.SelectSingleNode("browseNodeAttributes") as XmlElement;
                if (attributesWrapperNodeElement != null)
                {
                    // The count attribute gates the loop. If it is missing, blank or "0",
                    // AttributesAsCSV stays empty even when child elements exist, and a
                    // non-numeric value makes Int32.Parse throw.
                    String attributeCount = attributesWrapperNodeElement.GetAttribute("count");
                    if (!String.IsNullOrWhiteSpace(attributeCount))
                    {
                        int c = Int32.Parse(attributeCount);
                        if (c > 0)
                        {
                            // The foreach casts every child to XmlElement, so only element
                            // children are expected inside browseNodeAttributes.
                            foreach (XmlElement attributeElement in attributesWrapperNodeElement.ChildNodes)
                            {
                                String attributeName = attributeElement.GetAttribute("name");
                                String attributeValue = GetNodeValue(attributeElement);

                                // Each attribute becomes name||value, and attributes are separated
                                // by ?|?. For example, attributes a=1 and b=2 give "a||1?|?b||2".
                                string attributeNameValue = attributeName + "||" + attributeValue;
                                if (sb.Length > 0)
                                {
                                    sb.Append("?|?");
                                }
                                sb.Append(attributeNameValue);
                            }
                        }
                    }
                }

                amznCategoryDO.AttributesAsCSV = sb.ToString();

                sb = new StringBuilder();
                // Refinements are nested three levels deep and marked by bracket depth. Each
                // refinement name becomes
                // [[[refinementName=...;|;refinementFieldElementsAsCSV=...]]]; and each of its
                // fields becomes
                // [[acceptedValues=...;|;hasModifier=...;|;modifiers=...;|;refinementAttributeValues=...]];.
                // Each attribute inside a field becomes [value];.
                XmlElement refinementsInformationWrapperElement = node.SelectSingleNode("refinementsInformation") as XmlElement;
                if (refinementsInformationWrapperElement != null)
                {
                    String refinementCount = refinementsInformationWrapperElement.GetAttribute("count");
                    if (!String.IsNullOrWhiteSpace(refinementCount))
                    {
                        // As with attributes, a missing, blank or zero count leaves
                        // RefinementsInformationAsCSV empty.
                        int c = Int32.Parse(refinementCount);
                        if (c > 0)
                        {
                            foreach (XmlElement refinementNameElement in refinementsInformationWrapperElement.SelectNodes("refinementName"))
                            {
                                String refinementName = refinementNameElement.GetAttribute("name");
                                StringBuilder refinementsSB = new StringBuilder();
                                foreach (XmlElement refinementFieldElement in refinementNameElement.SelectNodes("refinementField"))
                                {
                                    String acceptedValues = GetNodeValue(refinementFieldElement.SelectSingleNode("acceptedValues"));
                                    String hasModifier = GetNodeValue(refinementFieldElement.SelectSingleNode("hasModifier"));
                                    String modifiers = GetNodeValue(refinementFieldElement.SelectSingleNode("modifiers"));
                                    StringBuilder refinementAttributeValuesSB = new StringBuilder();
                                    // For example, refinementAttribute values color and size give
                                    // "[color];[size];", and a field with none gives an empty list
                                    // after "refinementAttributeValues=".
                                    foreach (XmlNode refinementAttributeElement in refinementFieldElement.SelectNodes("refinementAttribute"))
                                    {
                                        String refinementAttribute = GetNodeValue(refinementAttributeElement);
                                        refinementAttributeValuesSB.Append("[");
                                        refinementAttributeValuesSB.Append(refinementAttribute);
                                        refinementAttributeValuesSB.Append("];");
                                    }
                                    refinementsSB.Append("[[");
                                    // A null from GetNodeValue concatenates as empty, so a missing
                                    // acceptedValues element yields "acceptedValues=" with nothing
                                    // after it.
                                    refinementsSB.Append("acceptedValues=" + acceptedValues);
                                    refinementsSB.Append(";|;");
                                    refinementsSB.Append("hasModifier=" + hasModifier);
                                    refinementsSB.Append(";|;");
                                    refinementsSB.Append("modifiers=" + modifiers);
                                    refinementsSB.Append(";|;");
                                    refinementsSB.Append("refinementAttributeValues=" + refinementAttributeValuesSB.ToString());
                                    refinementsSB.Append("]];");
                                }
                                sb.Append("[[[");
                                sb.Append("refinementName=" + refinementName);
                                sb.Append(";|;");
                                sb.Append("refinementFieldElementsAsCSV=" + refinementsSB.ToString());
                                sb.Append("]]];");
                            }
                        }
                    }
                }

                amznCategoryDO.RefinementsInformationAsCSV = sb.ToString();
                // The category is saved only after all three strings are built. An exception at
                // any earlier step means nothing is saved for this node.
                DbManager.SaveAmznCategory(amznCategoryDO);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns the text of the node's first child only when that child is a plain text node. A
        /// null node, an empty element, or an element whose first child is another element or CDATA
        /// gives null, and &lt;a&gt;x&lt;b/&gt;y&lt;/a&gt; returns just "x".
        /// </summary>
        private string GetNodeValue(XmlNode node)
        {
            if (node != null && node.FirstChild != null && node.FirstChild.NodeType == XmlNodeType.Text)
            {
                return node.FirstChild.Value;
            }
            return null;
        }

        private void SaveInventoryReportInDb(string sellerId, string marketplaceId, string path)
        {
            // A new import view model is created for each file, with this view model as its
            // parent, and the file is processed at once.
            CreateAmznInventoryFromCSVFileViewModel vm = new CreateAmznInventoryFromCSVFileViewModel(this, sellerId, marketplaceId, path);
            vm.ProcessCSV();
        }

        private void SaveListingsReportInDb(string sellerId, string marketplaceId, string path)
        {
            // Works the same way as the inventory import, but for the merchant listings CSV.
            CreateAmznListingsFromCSVFileViewModel vm = new CreateAmznListingsFromCSVFileViewModel(this, sellerId, marketplaceId, path);
            vm.ProcessCSV();
        }

        #endregion AmazonReportsAPIs

        #region AmazonProductApi

        /// <summary>
        /// Reads the distinct ASINs found in stored order items, reports how many were found
        /// through Message, and sends a sample of them to GetMatchingProduct. It then walks the
        /// returned results.
        /// </summary>
        private void TestGetMatchingProductAPI()
        {
            // ORDER BY ASIN makes the sample deterministic: the alphabetically first ASINs are the
            // ones sent.
            string sql = @"SELECT DISTINCT ASIN FROM " + Main.DatabaseManager.TableNamesEnum.AmznOrderItem + " ORDER BY ASIN";
            DataTable dt = DbManager.ExecuteSelectSQL(sql);

            // An empty table still updates Message, to "Found 0 unique ASINs", before the method
            // returns.
            Message = new InfoMessageType("Found " + dt.Rows.Count + " unique ASINs");

            if (dt.Rows.Count == 0)
            {
                return;
            }

            List<String> ASINList = new List<String>();
            foreach (DataRow row in dt.Rows)
            {
                ASINList.Add(row["ASIN"] as String);
                // Collection stops at five ASINs, which is also the batch size used in
                // TestMAmazonGetMatchingProductForId.
                if (ASINList.Count >= 5)
                {
                    break;
                }
            }

            string accessKey, secretKey, appName, appVersion, sellerId;
            MarketplaceEnum marketPlace;

            accessKey = AMZN_TEST_ACCESS_KEY;
            secretKey = AMZN_TEST_SECRET_KEY;
            appName = AMZN_TEST_APPNAME;
            appVersion = AMZN_TEST_APP_VERSION;
            sellerId = AMZN_TEST_SELLER_ID;
            marketPlace = MarketplaceEnum.US;

            MWSProductsAPIManager mwsProducts = new MWSProductsAPIManager(accessKey, secretKey, appName, appVersion, sellerId, marketPlace, LogManager);
            GetMatchingProductResponse mwsResponse = mwsProducts.GetMatchingProduct(ASINList);

            string fileName = marketPlace + "_" + sellerId + "_GetMatchingProduct.xml";
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), fileName);

            XmlDocument xmlDoc = new XmlDocument();

            if (mwsResponse.IsSetGetMatchingProductResult())
            {
                foreach (GetMatchingProductResult getMatchingProductResult in mwsResponse.GetMatchingProductResult)
                {
                    Product product = getMatchingProductResult.Product;
                }
            }
        }

        private void TestMAmazonGetMatchingProductForId()
        {
            // Looks up every unique ASIN in the stored inventory for the test seller in batches of
            // five. Each product from a successful match is passed to SaveProductInDb.
            string accessKey, secretKey, appName, appVersion, sellerId;
            MarketplaceEnum marketPlace;
            string marketplaceId;

            accessKey = AMZN_TEST_ACCESS_KEY;
            secretKey = AMZN_TEST_SECRET_KEY;
            appName = AMZN_TEST_APPNAME;
            appVersion = AMZN_TEST_APP_VERSION;
            sellerId = AMZN_TEST_SELLER_ID;
            marketPlace = MarketplaceEnum.US;
            marketplaceId = AmznUtils.GetMarketPlaceID(marketPlace);

            MWSProductsAPIManager mwsProductsAPIManager = new MWSProductsAPIManager(accessKey, secretKey, appName, appVersion, sellerId, marketPlace, LogManager);

            try
            {
                // The ASIN list is consumed from the front, so it is empty when the loop ends.
                List<string> allAmznInventoryASINs = DbManager.GetAllUniqueASINsFromAmznInventory(sellerId, marketplaceId);
                List<string> identifiersValueList = new List<string>();
                int maxInOneCallCount = 5;
                while (allAmznInventoryASINs.Count > 0)
                {
                    identifiersValueList.Add(allAmznInventoryASINs[0]);
                    allAmznInventoryASINs.RemoveAt(0);
                    // A batch is sent when it reaches five ids or when the source runs out. For
                    // example, 12 ASINs give calls of 5, 5 and 2 ids, and zero ASINs skip the loop
                    // with no call made.
                    if (identifiersValueList.Count == maxInOneCallCount || allAmznInventoryASINs.Count == 0)
                    {
                        GetMatchingProductForIdResponse mwsResponse = mwsProductsAPIManager.GetMatchingProductForId("ASIN", identifiersValueList);

                        if (mwsResponse.IsSetGetMatchingProductForIdResult())
                        {
                            foreach (GetMatchingProductForIdResult getMatchingProductForIdResult in mwsResponse.GetMatchingProductForIdResult)
                            {
                                // A result is skipped unless its status is set and equals
                                // "Success" exactly (the comparison is case-sensitive) and both
                                // IdType and Id are present.
                                if (!getMatchingProductForIdResult.IsSetstatus())
                                {
                                    continue;
                                }

                                if (!getMatchingProductForIdResult.status.Equals("Success"))
                                {
                                    continue;
                                }

                                if (!getMatchingProductForIdResult.IsSetIdType())
                                {
                                    continue;
                                }

                                if (!getMatchingProductForIdResult.IsSetId())
                                {
                                    continue;
                                }

                                if (getMatchingProductForIdResult.IsSetProducts())
                                {
                                    if (getMatchingProductForIdResult.Products.IsSetProduct())
                                    {
                                        foreach (Product product in getMatchingProductForIdResult.Products.Product)
                                        {
                                            // The requested IdType and Id travel with each
                                            // product, so several products returned for one id are
                                            // all saved against that id.
                                            SaveProductInDb(getMatchingProductForIdResult.IdType, getMatchingProductForIdResult.Id, product);
                                        }
                                    }
                                }
                            }
                        }
                        // Clearing the list after each call starts the next batch empty. An
                        // exception from any call falls to the outer catch, which ends the whole
                        // run, so later batches are not requested.
                        identifiersValueList.Clear();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void SaveProductInDb(string idType, string id, Product product)
        {
            // Returns early unless the product has identifiers with a MarketplaceASIN. The seller
            // id and SKU are read only when a SKU identifier is present and otherwise stay null.
            if (!product.IsSetIdentifiers())
            {
                return;
            }

            string sellerIdFromResponse = null;
            string sku = null;

            if (!product.Identifiers.IsSetMarketplaceASIN())
            {
                return;
            }

            String marketplaceId = product.Identifiers.MarketplaceASIN.MarketplaceId;
            String asin = product.Identifiers.MarketplaceASIN.ASIN;
            if (product.Identifiers.IsSetSKUIdentifier())
            {
                sellerIdFromResponse = product.Identifiers.SKUIdentifier.SellerId;
                sku = product.Identifiers.SKUIdentifier.SellerSKU;
            }

            if (product.IsSetAttributeSets())
            {
                if (product.AttributeSets.IsSetAny())
                {
                    Dictionary<int, Dictionary<String, String>> attributeSets = new Dictionary<int, Dictionary<string, string>>();
                    // Only the first entry of AttributeSets.Any is read, and the as cast gives
                    // null when that entry is not an XmlElement.
                    System.Xml.XmlElement attributeSetElement = product.AttributeSets.Any[0] as System.Xml.XmlElement;
                    // count goes up for every child node, including non-elements, so the keys are
                    // positions among all children and can have gaps. For example, the sequence
                    // element, comment, element gives keys 1 and 3.
                    int count = 0;
                    foreach (XmlNode childNode in attributeSetElement.ChildNodes)
                    {
                        count++;
                        Dictionary<string, string> attribute = new Dictionary<string, string>();
                        if (childNode is XmlElement)
                        {
                            XmlElement childNodeAsElement = (XmlElement)childNode;
                            // Each top-level child seeds the path with its own local name, so its
                            // descendants are keyed like "ItemDimensions->Height".
                            ProcessChildNodes(childNodeAsElement, childNodeAsElement.LocalName, attribute);
                            attributeSets.Add(count, attribute);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks an element depth first, extending parentElementName with "-&gt;" and each child's
        /// local name. It records the first text child found at each level under the path built so
        /// far, and trims the name back after each recursive call so that siblings start from the
        /// same prefix.
        /// </summary>
        private void ProcessChildNodes(XmlElement element, String parentElementName, Dictionary<String, String> attributes)
        {
            foreach (XmlNode childNode in element.ChildNodes)
            {
                if (childNode is XmlElement)
                {
                    XmlElement childnodeAsElement = childNode as XmlElement;
                    string localName = childnodeAsElement.LocalName;
                    // For example, for <Size><W>3</W><H>4</H></Size> seeded with "Size", W is
                    // stored as "Size->W" = "3". The trim then returns the path to "Size", and H
                    // is stored as "Size->H" = "4".
                    parentElementName = parentElementName + "->" + localName;
                    ProcessChildNodes(childnodeAsElement, parentElementName, attributes);

                    // Cutting at the last "->" removes exactly the segment appended above. The
                    // seed is an XML local name, which cannot contain '>', so the seed itself is
                    // never cut.
                    int ind = parentElementName.LastIndexOf("->");
                    if (ind >= 0)
                    {
                        parentElementName = parentElementName.Substring(0, ind);
                    }
                }
                else if (childNode is XmlText)
                {
                    // Repeated sibling elements of one name give the same path, and their values
                    // are joined with ", " in document order.
                    attributes[parentElementName] = attributes.ContainsKey(parentElementName) ? attributes[parentElementName] + ", " + childNode.Value : childNode.Value;
                    // After the first text node at a level, no further children are read. Mixed
                    // content like <a>x<b>y</b></a> therefore records "x" for a and never visits
                    // b.
                    break;
                }
            }
        }

        #endregion AmazonProductApi

        #region AmazonOrdersApi

        private void TestAmazonListOrdersAPI()
        {
            // Lists orders created in the last month across the marketplaces stored for the test
            // seller, then saves the orders and their items. Any exception from listing or saving
            // goes to WLExceptionHandler with this view model.
            string accessKey, secretKey, appName, appVersion, sellerId;
            MarketplaceEnum marketPlace;

            accessKey = AMZN_TEST_ACCESS_KEY;
            secretKey = AMZN_TEST_SECRET_KEY;
            appName = AMZN_TEST_APPNAME;
            appVersion = AMZN_TEST_APP_VERSION;
            sellerId = AMZN_TEST_SELLER_ID;
            marketPlace = MarketplaceEnum.US;

            // The marketplace ids come from the seller's stored marketplaces. The enum value
            // passed alongside them stays US.
            List<String> marketplaceIds = (DbManager.GetAllAmznSellerMarketPlacesForSeller(sellerId));

            MWSOrdersAPIManager mwsOrdersAPIManager = new MWSOrdersAPIManager(accessKey, secretKey, appName, appVersion, sellerId, marketPlace, marketplaceIds, LogManager);
            try
            {
                // UtcNow keeps the cutoff in UTC, and AddMonths clamps the day when needed. For
                // example, a run on March 31 uses February 28 or 29 at the same time of day.
                DateTime createdAfter = DateTime.UtcNow.AddMonths(-1);

                ListOrdersResponse mwsResponse = mwsOrdersAPIManager.ListOrders(createdAfter);

                SaveAmznOrdersInDb(sellerId, mwsOrdersAPIManager, mwsResponse);
            }
            catch (Exception ex)
            {
                Main.Helper.WLExceptionHandler.HandleException(ex, this);
                return;
            }
        }

        private void SaveAmznOrdersInDb(string sellerId, MWSOrdersAPIManager mwsOrdersAPIManager, ListOrdersResponse response)
        {
            // Saves the first page, then follows NextToken in a loop rather than by recursion.
            // Paging stops at the first page that lacks a result, orders or a token.
            if (!response.IsSetListOrdersResult())
            {
                return;
            }

            ListOrdersResult listOrdersResult = response.ListOrdersResult;

            if (!listOrdersResult.IsSetOrders())
            {
                return;
            }

            List<Order> orders = listOrdersResult.Orders;
            SaveAmznOrdersAndTheirOrderItemsInDb(sellerId, mwsOrdersAPIManager, orders);

            // Starting from an empty string makes the while loop skip when the first page has no
            // token. A whitespace-only token also counts as no more pages.
            string nextToken = string.Empty;
            if (listOrdersResult.IsSetNextToken())
            {
                nextToken = listOrdersResult.NextToken;
            }

            while (!string.IsNullOrWhiteSpace(nextToken))
            {
                ListOrdersByNextTokenResponse nextListOrdersResponse = mwsOrdersAPIManager.ListOrdersByNextToken(nextToken);
                if (!nextListOrdersResponse.IsSetListOrdersByNextTokenResult())
                {
                    return;
                }

                ListOrdersByNextTokenResult nextListOrdersResult = nextListOrdersResponse.ListOrdersByNextTokenResult;

                if (!nextListOrdersResult.IsSetOrders())
                {
                    return;
                }

                // Each page's orders, and their fetched items, are saved before the next page is
                // requested, so earlier pages stay stored if a later call throws.
                SaveAmznOrdersAndTheirOrderItemsInDb(sellerId, mwsOrdersAPIManager, nextListOrdersResult.Orders);

                if (!nextListOrdersResult.IsSetNextToken())
                {
                    return;
                }

                nextToken = nextListOrdersResult.NextToken;
            }
        }

        private void SaveAmznOrdersAndTheirOrderItemsInDb(string sellerId, MWSOrdersAPIManager mwsOrdersAPIManager, List<Order> orders)
        {
            // Saves every order on the page first, then fetches the items for all of them. A page
            // with no orders returns before any item request is made.
            List<string> amznOrderIds = new List<string>();
            foreach (Order order in orders)
            {
                // The two trailing arguments are passed as null for every order saved here.
                DbManager.SaveAmznOrder(sellerId, order, null, null);
                amznOrderIds.Add(order.AmazonOrderId);
            }

            if (amznOrderIds.Count == 0)
            {
                return;
            }

            ReadOrderItemsForSpecifiedOrdersFromAmznAndSaveInDb(mwsOrdersAPIManager, amznOrderIds);
        }

        private void ReadOrderItemsForSpecifiedOrdersFromAmznAndSaveInDb(MWSOrdersAPIManager mwsOrdersAPIManager, List<String> orderIds)
        {
            // For each order id, fetches its items and follows the item NextToken chain. A missing
            // result or missing items on the first page moves on to the next order, while the same
            // conditions inside the token loop end paging for that order with break.
            foreach (String amzOrder1Id in orderIds)
            {
                ListOrderItemsResponse orderItemsResponse = mwsOrdersAPIManager.ListOrderItems(amzOrder1Id);
                if (!orderItemsResponse.IsSetListOrderItemsResult())
                {
                    continue;
                }

                ListOrderItemsResult listOrderItemsResult = orderItemsResponse.ListOrderItemsResult;

                if (!listOrderItemsResult.IsSetOrderItems())
                {
                    continue;
                }

                SaveAmznOrderItemInDb(mwsOrdersAPIManager, amzOrder1Id, listOrderItemsResult.OrderItems);

                if (!listOrderItemsResult.IsSetNextToken())
                {
                    continue;
                }

                String nextToken = listOrderItemsResult.NextToken;
                while (!String.IsNullOrWhiteSpace(nextToken))
                {
                    // Continuation requests carry both the order id and the token, so each order
                    // keeps its own token chain.
                    ListOrderItemsByNextTokenResponse listOrdersByNextTokenResponse = mwsOrdersAPIManager.ListOrderItemsByNextToken(amzOrder1Id, nextToken);
                    if (!listOrdersByNextTokenResponse.IsSetListOrderItemsByNextTokenResult())
                    {
                        break;
                    }

                    ListOrderItemsByNextTokenResult listOrdersByNextTokenResult = listOrdersByNextTokenResponse.ListOrderItemsByNextTokenResult;

                    if (!listOrdersByNextTokenResult.IsSetOrderItems())
                    {
                        break;
                    }

                    SaveAmznOrderItemInDb(mwsOrdersAPIManager, amzOrder1Id, listOrdersByNextTokenResult.OrderItems);

                    if (!listOrdersByNextTokenResult.IsSetNextToken())
                    {
                        break;
                    }

                    nextToken = listOrdersByNextTokenResult.NextToken;

                }
            }
        }

        private void SaveAmznOrderItemInDb(MWSOrdersAPIManager mwsOrders, string amznOrderId, List<OrderItem> orderItems)
        {
            // Each item is saved against the order id it was fetched for, in the order the page
            // lists them.
            foreach (OrderItem orderItem in orderItems)
            {
                DbManager.SaveAmznOrderItem(amznOrderId, orderItem, null, null);
            }
        }

        #endregion AmazonOrdersApi

        #region AmazonMiscellaneousActions

        private void TestAmazonProductEditor()
        {
            // Builds a product data object with a fixed title and SKU and saves it through the
            // product editor view model; the editor is never added to the view model list.
            AmznProductDO amznProduct = new AmznProductDO();
            amznProduct.AmznTitle = "My first Amazon product!";
            amznProduct.SKU = "AMZN-SKU-001";

            AmznProductEditorViewModel amznProductEditorViewModel = new AmznProductEditorViewModel(this, amznProduct);
            amznProductEditorViewModel.Save();
        }

        private void TestAmazonAPIs()
        {
            // Requests a browse tree guide report in every marketplace stored for the seller, then
            // polls each marketplace's requests until all reach a final status. Reports are
            // downloaded as they finish, and requests that finish without a generated report id
            // are resolved afterwards through GetReportList.
            string accessKey, secretKey, appName, appVersion, sellerId;
            MarketplaceEnum marketPlace;

            accessKey = AMZN_TEST_ACCESS_KEY;
            secretKey = AMZN_TEST_SECRET_KEY;
            appName = AMZN_TEST_APPNAME;
            appVersion = AMZN_TEST_APP_VERSION;
            sellerId = AMZN_TEST_SELLER_ID;
            marketPlace = MarketplaceEnum.US;

            Dictionary<String, List<String>> requestIds = new Dictionary<string, List<string>>();
            // requestIds maps each marketplace id to the report request ids obtained for it.
            List<String> marketplaceIds = (DbManager.GetAllAmznSellerMarketPlacesForSeller(sellerId));
            // The stored ids are MWS marketplace ids; each is sent to its own marketplace.
            Dictionary<String, MarketplaceEnum> marketplacesById = Enum.GetValues(typeof(MarketplaceEnum)).Cast<MarketplaceEnum>().ToDictionary(mp => AmznUtils.GetMarketPlaceID(mp));
            // Each marketplace is requested on its own. An exception for one, such as an id of no
            // known marketplace, is swallowed and the loop moves on to the next.
            foreach (String marketplaceId in marketplaceIds)
            {
                try
                {
                    marketPlace = marketplacesById[marketplaceId];
                    // The manager takes its marketplace at construction, so a new one is built for
                    // every marketplace.
                    MWSReportsAPIManager mwsReportsAPIManager = new MWSReportsAPIManager(accessKey, secretKey, appName, appVersion, sellerId, marketPlace, LogManager);

                    RequestReportResponse mwsResponse = mwsReportsAPIManager.RequestReport_BrowseTreeGuideReport(false, null);

                    if (mwsResponse.IsSetRequestReportResult())
                    {
                        if (mwsResponse.RequestReportResult.IsSetReportRequestInfo())
                        {
                            if (mwsResponse.RequestReportResult.ReportRequestInfo.IsSetReportRequestId())
                            {
                                // A list is created the first time an id arrives, so a marketplace
                                // appears in requestIds only once it has at least one request id.
                                if (!requestIds.ContainsKey(marketplaceId))
                                {
                                    requestIds.Add(marketplaceId, new List<string>());
                                }
                                requestIds[marketplaceId].Add(mwsResponse.RequestReportResult.ReportRequestInfo.ReportRequestId);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // reportsDone holds request ids that reached a final status. generatedReportIds
            // collects, per marketplace, the finished requests that came back without a generated
            // report id.
            HashSet<String> reportsDone = new HashSet<string>();
            Dictionary<String, List<String>> generatedReportIds = new Dictionary<string, List<string>>();
            // Only the marketplaces whose request returned an id have request ids to wait for.
            foreach (String marketplaceId in requestIds.Keys)
            {
                marketPlace = marketplacesById[marketplaceId];
                MWSReportsAPIManager mwsReportsAPIManager = new MWSReportsAPIManager(accessKey, secretKey, appName, appVersion, sellerId, marketPlace, LogManager);
                List<string> reqIds = requestIds[marketplaceId];
                // Each pass rebuilds the batch from the ids that are not yet done and leaves the
                // loop when none remain. For example, with ids A, B and C where A is done, the
                // next query sends only B and C.
                while (true)
                {
                    List<string> nextBatchOfReportRequestIds = new List<string>();
                    bool allReportsDone = true;
                    foreach (String reportId in reqIds)
                    {
                        if (!reportsDone.Contains(reportId))
                        {
                            nextBatchOfReportRequestIds.Add(reportId);
                            allReportsDone = false;
                        }
                    }
                    if (allReportsDone)
                    {
                        break;
                    }

                    // The 45-second wait comes before each status query, including the first, so
                    // every marketplace with outstanding requests takes at least that long.
                    Thread.Sleep(45000);

                    // The manager already waits out throttling, so a status query that still fails
                    // is shown and ends the polling of this marketplace.
                    try
                    {
                        GetReportRequestListResponse mwsResponse = mwsReportsAPIManager.GetReportRequestList(nextBatchOfReportRequestIds);

                        if (mwsResponse.IsSetGetReportRequestListResult())
                        {
                            if (mwsResponse.GetReportRequestListResult.IsSetReportRequestInfo())
                            {
                                foreach (ReportRequestInfo reportRequestInfo in mwsResponse.GetReportRequestListResult.ReportRequestInfo)
                                {
                                    if (reportRequestInfo.IsSetReportProcessingStatus())
                                    {
                                        //When the report has finished processing or _CANCELLED_ or _DONE_NO_DATA_
                                        if (reportRequestInfo.ReportProcessingStatus.Equals(ReportProcessingStatusEnum._CANCELLED_.ToString())
                                            || reportRequestInfo.ReportProcessingStatus.Equals(ReportProcessingStatusEnum._DONE_.ToString())
                                            || reportRequestInfo.ReportProcessingStatus.Equals(ReportProcessingStatusEnum._DONE_NO_DATA_.ToString()))
                                        {
                                            // Adding the id here is what lets the polling loop
                                            // end. A request that never reaches one of these three
                                            // statuses keeps the loop polling for its marketplace.
                                            reportsDone.Add(reportRequestInfo.ReportRequestId);
                                            if (reportRequestInfo.IsSetGeneratedReportId())
                                            {
                                                Stream report = new MemoryStream();
                                                // With a generated id, the report is downloaded
                                                // right away into a new in-memory stream.
                                                GetReport(mwsReportsAPIManager, reportRequestInfo.GeneratedReportId, report);
                                            }
                                            else
                                            {
                                                if (!generatedReportIds.ContainsKey(marketplaceId))
                                                {
                                                    generatedReportIds.Add(marketplaceId, new List<string>());
                                                }
                                                // Without a generated id, the request id is kept so
                                                // the report can be looked up through GetReportList
                                                // once polling ends.
                                                generatedReportIds[marketplaceId].Add(reportRequestInfo.ReportRequestId);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Main.Helper.WLExceptionHandler.HandleException(ex, this);
                        // This break ends polling only for the current marketplace; the outer loop
                        // continues with the next one.
                        break;
                    }

                }
            }

            if (generatedReportIds.Count > 0)
            {
                foreach (string sellerMarketplaceId in generatedReportIds.Keys)
                {
                    marketPlace = marketplacesById[sellerMarketplaceId];
                    MWSReportsAPIManager mwsReportsAPIManager = new MWSReportsAPIManager(accessKey, secretKey, appName, appVersion, sellerId, marketPlace, LogManager);
                    // GetReportList is called with the stored request ids, and each returned
                    // report that has an id is downloaded. These calls sit outside any try, so an
                    // exception here ends the method.
                    GetReportListResponse mwsResponse = mwsReportsAPIManager.GetReportList(generatedReportIds[sellerMarketplaceId]);
                    if (mwsResponse.IsSetGetReportListResult())
                    {
                        if (mwsResponse.GetReportListResult.IsSetReportInfo())
                        {
                            foreach (ReportInfo reportInfo in mwsResponse.GetReportListResult.ReportInfo)
                            {
                                if (reportInfo.IsSetReportId())
                                {
                                    Stream report = new MemoryStream();
                                    GetReport(mwsReportsAPIManager, reportInfo.ReportId, report);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void TestManageAmazonOrders()
        {
            // Creates the orders management view model and opens it through AddViewModel.
            ManageAmznOrdersViewModel vm = new ManageAmznOrdersViewModel(this);
            AddViewModel(vm);
        }

        private void TestManageAmazonReportRequests()
        {
            // Creates the report request management view model and opens it through AddViewModel.
            ManageAmznReportRequestsViewModel vm = new ManageAmznReportRequestsViewModel(this);
            AddViewModel(vm);
        }

        GetReportResponse GetReport(MWSReportsAPIManager mwsReportsAPIManager, string reportId, Stream report)
        {
            // Streams the report with the given id into the caller's stream and returns the raw
            // response. The caller owns the stream and decides how to read and dispose it.
            GetReportResponse mwsResponse = mwsReportsAPIManager.GetReport(reportId, report);

            if (mwsResponse.IsSetGetReportResult())
            {
            }

            return mwsResponse;
        }

        #endregion AmazonMiscellaneousActions

        private void DownloadAmznXSDs()
        {
            // Runs the schema-to-class generation for the fixed schema file.
            GenerateClass();
        }

        private void DownloadFileFromWeb(String fullDownloadURL, String saveAsFileNameIncludingFullPath)
        {
            // DownloadFile blocks until the whole file is written to the given path.
            WebClient myWebClient = new WebClient();
            myWebClient.DownloadFile(fullDownloadURL, saveAsFileNameIncludingFullPath);
        }

        private void GenerateClass()
        {
            // Loads one schema from a fixed folder and collects the name of every top-level
            // xsd:element. It then runs xsd.exe with /classes, one /e: switch per element, and /o:
            // pointing at the classes folder.
            string xsdsFromAmznDir = @"D:\SolvofenProjects\DotnetProjects\WonderLister\Amazon\Xsd\";
            string classPath = @"D:\SolvofenProjects\DotnetProjects\WonderLister\Amazon\classes";

            String xsdFileName = "CameraPhoto.xsd";

            String pathOfAmznXsd = xsdsFromAmznDir + xsdFileName;

            XmlDocument xsdXmlDocument = new XmlDocument();
            xsdXmlDocument.Load(pathOfAmznXsd);


            // The lookup matches the literal qualified name "xsd:schema", so the schema must use
            // the xsd prefix. With any other prefix the result is null and the next line throws.
            XmlElement xsdSchemaElement = xsdXmlDocument.GetElementsByTagName("xsd:schema")[0] as XmlElement;
            XmlNodeList xsdSchemaChildNodes = xsdSchemaElement.ChildNodes;

            HashSet<string> elementNames = new HashSet<string>();
            String cmdToExecute = @"C:\Program Files (x86)\Microsoft SDKs\Windows\v10.0A\bin\NETFX 4.6 Tools\xsd.exe";
            String cmdArguments = pathOfAmznXsd + " /classes";

            foreach (XmlNode childNode in xsdSchemaChildNodes)
            {
                if (!(childNode is XmlElement))
                {
                    continue;
                }
                XmlElement childNodeAsElement = (XmlElement)childNode;
                // Only direct xsd:element children of the schema count. Type definitions and
                // nested element declarations are not passed to the tool.
                if (!childNodeAsElement.Name.Equals("xsd:element"))
                {
                    continue;
                }

                String elementName = childNodeAsElement.GetAttribute("name");
                elementNames.Add(elementName);

                // For example, elements A and B build the arguments "<schema path> /classes
                // /e:\"A\" /e:\"B\"", followed by the /o: switch below. Quote characters are
                // stripped from each name so it cannot break the quoting.
                cmdArguments = cmdArguments + " /e:\"" + elementName.Replace("\"", string.Empty) + "\"";
            }

            cmdArguments = cmdArguments + " /o:\"" + classPath + "\"";

            // The output folder is created before the tool runs.
            if (!Directory.Exists(classPath))
            {
                Directory.CreateDirectory(classPath);
            }

            // Dispatcher.Invoke runs the start and the wait on the UI thread and blocks the caller
            // until the tool exits. The UI thread is therefore busy for the whole run.
            System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
               {
                   System.Diagnostics.Process process = new System.Diagnostics.Process();
                   System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                   startInfo.CreateNoWindow = true;
                   startInfo.FileName = cmdToExecute;
                   startInfo.Arguments = cmdArguments;
                   process.StartInfo = startInfo;
                   if (process.Start())
                   {
                       process.WaitForExit();
                   }
               }));
        }

        public RelayCommand CreateShopifyProductsUsingExcelCommand
        {
            get
            {
                // The command is created on first access, and the same instance is returned
                // afterwards. The second RelayCommand argument is false for this command.
                if (_createShopifyProductsUsingExcelCommand == null)
                    _createShopifyProductsUsingExcelCommand = new RelayCommand(param => CreateShopifyProductsUsingExcel(), false);
                return _createShopifyProductsUsingExcelCommand;
            }
        }
    }
}

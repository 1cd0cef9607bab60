using eBayAPIManager.ebaySvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// This is the Business Logic Manager.
    /// </summary>
    public partial class BLManager : ViewModel.BaseViewModel  // BaseViewModel is used because there are methods in it that this class uses
    {
        /// <summary>
        /// This method is used to take an HTML ad Template with tags like [[Title]] and [[Description]] and also [[Picture1]]
        /// and other [[Picture...]] tags and expand it to the actual values.
        /// If clvmParam is not null the listing should be still in draft mode so we use the clvmParam's Data object and not the db to get the listing's details.
        /// </summary>
        internal static string ExpandListingTemplate(CreateListingViewModel clvmParam)
        {
            string expandedDescription = string.Empty;

            // Without a view model there is no listing data to expand. The result is only the
            // footer behind a version comment, or an empty string when the footer is not allowed.
            if (clvmParam == null)
            {
				// Add DordaNix logo at bottom
				if (MainWindowViewModel.IsInsertionOfWLLogoPermitted && !MainWindowViewModel.HasSubscribedForNoLogo)
				{
					expandedDescription = "<CENTER><a href='http://www.listingtool.example' title='DordaNix - Home Page' target='_blank'>" +
											"<img src='http://www.listingtool.example/images/PoweredByLogo.png' border='0' align='absbottom' alt='Powered by DordaNix' longdesc='DordaNix - The Ultimate eBay Listing Tool'/>" +
											"<br/>DordaNix - The Ultimate eBay Listing Tool</a></CENTER>";

					return string.Format("<!-- DordaNix Version: {0} -->", MainWindowViewModel.Instance.AppVersionString) + expandedDescription;
				}

				return expandedDescription;
			}

            long wlReturnProfileID = 0;

            eBayAPIManager.ebaySvc.SiteCodeType site = clvmParam.SelectSiteAndSellerAccountViewModelObj.SelectedSite;
            string userID = clvmParam.SelectSiteAndSellerAccountViewModelObj.eBayUserID;

            if (clvmParam.SelectReturnPolicyProfileViewModelObj.SelectedReturnPolicyProfile != null)
                wlReturnProfileID = Convert.ToInt64(clvmParam.SelectReturnPolicyProfileViewModelObj.SelectedReturnPolicyProfile["WLProfileID"]);

            long productID = clvmParam.ProductEditorViewModelObj.ProductID;

            string Title = clvmParam.ProductEditorViewModelObj.ProductTitle;
            string SubTitle = clvmParam.ProductEditorViewModelObj.SubTitle;
            string SKU = clvmParam.ProductEditorViewModelObj.SKU;
            string measurementSystem = clvmParam.ProductEditorViewModelObj.SelectedMeasurementSystem;
            // A blank measurement system falls back by site: US and eBay Motors use English units,
            // and every other site uses metric.
            if (string.IsNullOrWhiteSpace(measurementSystem))
            {
                if (site == SiteCodeType.US || site == SiteCodeType.eBayMotors)
                    measurementSystem = Common.MeasurementSystemCodeType.English.ToString();
                else
                    measurementSystem = Common.MeasurementSystemCodeType.Metric.ToString();
            }

            string Length = "0";
            string Width = "0";
            string Depth = "0";
            string WeightMajor = "0";
            string WeightMinor = "0";

            string strDistanceUnit = string.Empty;
            string strLbsUnit = string.Empty;
            string strOzUnit = string.Empty;
            // Any value other than the English name gets metric units.
            if (measurementSystem.Equals(Common.MeasurementSystemCodeType.English.ToString()))
            {
                strDistanceUnit = "in";
                strLbsUnit = "lbs";
                strOzUnit = "oz";
            }
            else
            {
                strDistanceUnit = "cm";
                strLbsUnit = "kg";
                strOzUnit = "gm";
            }

            // Each dimension stays "0" unless its value converts to a non-blank string, so a
            // missing value shows as 0 in the template.
            if (!string.IsNullOrWhiteSpace(Convert.ToString(clvmParam.ProductEditorViewModelObj.PackageLength)))
                Length = Convert.ToString(clvmParam.ProductEditorViewModelObj.PackageLength);
            if (!string.IsNullOrWhiteSpace(Convert.ToString(clvmParam.ProductEditorViewModelObj.PackageWidth)))
                Width = Convert.ToString(clvmParam.ProductEditorViewModelObj.PackageWidth);
            if (!string.IsNullOrWhiteSpace(Convert.ToString(clvmParam.ProductEditorViewModelObj.PackageHeight)))
                Depth = Convert.ToString(clvmParam.ProductEditorViewModelObj.PackageHeight);
            if (!string.IsNullOrWhiteSpace(Convert.ToString(clvmParam.ProductEditorViewModelObj.WeightMajor)))
                WeightMajor = Convert.ToString(clvmParam.ProductEditorViewModelObj.WeightMajor);
            if (!string.IsNullOrWhiteSpace(Convert.ToString(clvmParam.ProductEditorViewModelObj.WeightMinor)))
                WeightMinor = Convert.ToString(clvmParam.ProductEditorViewModelObj.WeightMinor);

            bool insertUnitsForEachDimension = false;
            bool insertUnitsForEachWeight = false;
            if (insertUnitsForEachDimension)
            {
                Length = Length + " " + strDistanceUnit;
                Width = Width + " " + strDistanceUnit;
                Depth = Depth + " " + strDistanceUnit;
            }

            // display only the whole number of WeightMajor and don't display decimals - just round down
            int decimalPointPos = WeightMajor.IndexOf(".");
            // Cutting at the first "." keeps the whole part, so "3.75" becomes "3" and "12" stays
            // "12".
            if (decimalPointPos >= 0)
                WeightMajor = WeightMajor.Substring(0, decimalPointPos);

            // Built after truncation. For example, major "3.75" and minor "4" in English units
            // give "3 lbs 4 oz".
            string FormattedWeight = WeightMajor + " " + strLbsUnit + " " + WeightMinor + " " + strOzUnit;
            if (insertUnitsForEachWeight)
            {
                WeightMajor = WeightMajor + " " + strLbsUnit;
                WeightMinor = WeightMinor + " " + strOzUnit;
            }
            // Get the Description from the ProductEditorViewModel
            expandedDescription = clvmParam.ProductEditorViewModelObj.Description;
            string htmlText = string.Empty;
            
            // Get Ad template content - if AdTemplate content exists, then expand all the information. 
            // If not then another logic will be performed below - which is to add DordaNix Logo only at the bottom. See note below this loop.
            if (clvmParam.ProductEditorViewModelObj.SelectedAdTemplate != null)
                htmlText = GetAdTemplateHtmlContent(Convert.ToInt64(clvmParam.ProductEditorViewModelObj.SelectedAdTemplate["TemplateID"]), null, null);

            // With no template selected, no template row, or blank template content, no tag is
            // expanded at all. The result is the raw description plus the optional footer.
            if (string.IsNullOrWhiteSpace(htmlText))
            {
                // Add DordaNix logo at bottom
                if (MainWindowViewModel.IsInsertionOfWLLogoPermitted && !MainWindowViewModel.HasSubscribedForNoLogo)
                {
                    expandedDescription += "<CENTER><a href='http://www.listingtool.example' title='DordaNix - Home Page' target='_blank'>" +
                                            "<img src='http://www.listingtool.example/images/PoweredByLogo.png' border='0' align='absbottom' alt='Powered by DordaNix' longdesc='DordaNix - The Ultimate eBay Listing Tool'/>" +
                                            "<br/>DordaNix - The Ultimate eBay Listing Tool</a></CENTER>";

                    return string.Format("<!-- DordaNix Version: {0} -->", MainWindowViewModel.Instance.AppVersionString) + expandedDescription;
                }
                return expandedDescription;
            }

            string sellerName = string.Empty;
            // Get the sellername using userID as the key ...
            DataTable selleraccountTable = DbManager.GetSellerAccountByUserID(userID, null, null);
            // Without a seller account row, or with a null BusinessName, [[BusName]] expands to an
            // empty marker pair.
            if (selleraccountTable != null && selleraccountTable.Rows.Count > 0)
            {
                sellerName = selleraccountTable.Rows[0]["BusinessName"] as string;
                if (sellerName == null)
                    sellerName = string.Empty;
            }

            // Each replacement works on the whole accumulated text, so text already inserted is
            // scanned by every later step. A title or description containing [[SKU]], a custom
            // field tag, a picture tag, a user-defined tag or a return policy tag gets expanded as
            // well. Values are wrapped in BeginTag/EndTag comments, and
            // ExtractDescriptionFromeBayDescriptionIfAdTemplateWasUsed relies on those comments to
            // recover the description.
            htmlText = htmlText.Replace("[[Title]]", GetTagReplacementString("Title", Title));
            htmlText = htmlText.Replace("[[SubTitle]]", GetTagReplacementString("SubTitle", SubTitle));
            htmlText = htmlText.Replace("[[Description]]", GetTagReplacementString("Description", expandedDescription));
            htmlText = htmlText.Replace("[[BusName]]", GetTagReplacementString("BusName", sellerName));

            htmlText = htmlText.Replace("[[SKU]]", GetTagReplacementString("SKU", SKU));
            htmlText = htmlText.Replace("[[ASIN]]", GetTagReplacementString("ASIN", clvmParam.ProductEditorViewModelObj.ASIN));
            htmlText = htmlText.Replace("[[Mfg]]", GetTagReplacementString("Mfg", clvmParam.ProductEditorViewModelObj.Mfg));
            htmlText = htmlText.Replace("[[AmznTitle]]", GetTagReplacementString("AmznTitle", clvmParam.ProductEditorViewModelObj.AmznTitle));
            htmlText = htmlText.Replace("[[AmznDescription]]", GetTagReplacementString("AmznDescription", clvmParam.ProductEditorViewModelObj.AmznDescription));
            htmlText = htmlText.Replace("[[Bullet1]]", GetTagReplacementString("Bullet1", clvmParam.ProductEditorViewModelObj.Bullet1));
            htmlText = htmlText.Replace("[[Bullet2]]", GetTagReplacementString("Bullet2", clvmParam.ProductEditorViewModelObj.Bullet2));
            htmlText = htmlText.Replace("[[Bullet3]]", GetTagReplacementString("Bullet3", clvmParam.ProductEditorViewModelObj.Bullet3));
            htmlText = htmlText.Replace("[[Bullet4]]", GetTagReplacementString("Bullet4", clvmParam.ProductEditorViewModelObj.Bullet4));
            htmlText = htmlText.Replace("[[Bullet5]]", GetTagReplacementString("Bullet5", clvmParam.ProductEditorViewModelObj.Bullet5));
            htmlText = htmlText.Replace("[[Platinum1]]", GetTagReplacementString("Platinum1", clvmParam.ProductEditorViewModelObj.Platinum1));
            htmlText = htmlText.Replace("[[Platinum2]]", GetTagReplacementString("Platinum2", clvmParam.ProductEditorViewModelObj.Platinum2));
            htmlText = htmlText.Replace("[[Platinum3]]", GetTagReplacementString("Platinum3", clvmParam.ProductEditorViewModelObj.Platinum3));
            htmlText = htmlText.Replace("[[Platinum4]]", GetTagReplacementString("Platinum4", clvmParam.ProductEditorViewModelObj.Platinum4));
            htmlText = htmlText.Replace("[[Platinum5]]", GetTagReplacementString("Platinum5", clvmParam.ProductEditorViewModelObj.Platinum5));
            htmlText = htmlText.Replace("[[Keyword1]]", GetTagReplacementString("Keyword1", clvmParam.ProductEditorViewModelObj.Keyword1));
            htmlText = htmlText.Replace("[[Keyword2]]", GetTagReplacementString("Keyword2", clvmParam.ProductEditorViewModelObj.Keyword2));
            htmlText = htmlText.Replace("[[Keyword3]]", GetTagReplacementString("Keyword3", clvmParam.ProductEditorViewModelObj.Keyword3));
            htmlText = htmlText.Replace("[[Keyword4]]", GetTagReplacementString("Keyword4", clvmParam.ProductEditorViewModelObj.Keyword4));
            htmlText = htmlText.Replace("[[Keyword5]]", GetTagReplacementString("Keyword5", clvmParam.ProductEditorViewModelObj.Keyword5));
            htmlText = htmlText.Replace("[[GenericKeywords]]", GetTagReplacementString("GenericKeywords", clvmParam.ProductEditorViewModelObj.GenericKeywords));
            htmlText = htmlText.Replace("[[PackageLength]]", GetTagReplacementString("PackageLength", Length));
            htmlText = htmlText.Replace("[[PackageWidth]]", GetTagReplacementString("PackageWidth", Width));
            htmlText = htmlText.Replace("[[PackageDepth]]", GetTagReplacementString("PackageDepth", Depth));
            htmlText = htmlText.Replace("[[WeightMajor]]", GetTagReplacementString("WeightMajor", WeightMajor));
            htmlText = htmlText.Replace("[[WeightMinor]]", GetTagReplacementString("WeightMinor", WeightMinor));
            htmlText = htmlText.Replace("[[FormattedWeight]]", GetTagReplacementString("FormattedWeight", FormattedWeight));

            // [[FixedPrice]] is replaced only for a fixed-price listing with a price. Otherwise
            // the tag text stays in the output. The number uses the current culture's format.
            double? fixedPrice = clvmParam.SelectFormatAndPricingViewModelObj.IsFixedPrice ? clvmParam.SelectFormatAndPricingViewModelObj.FixedPrice : null;
            if (fixedPrice.HasValue)
                htmlText = htmlText.Replace("[[FixedPrice]]", GetTagReplacementString("FixedPrice", fixedPrice.Value.ToString()));

            // Custom fields are expanded before pictures and user-defined tags.
            htmlText = ExpandProductCustomFields(htmlText, clvmParam.ProductEditorViewModelObj.CustomFieldValuesEditorViewModelObj.GetCustomFieldNamesAndTheirValuesAsString());

            // This may also save measured image sizes back to the Pictures table.
            htmlText = ExpandAllPictures(productID, htmlText);

            // now expand any TagNames which are in the table that are not HardcodedTagName ...
            DataTable allUserDefinedTagRows = DbManager.GetAllUserDefinedAdTemplateTags();
            // User-defined tags are expanded after custom fields and pictures. Any built-in
            // picture or custom field tag inside their HTMLContent is therefore left as written.
            // Return policy tags inside them are still expanded below.
            foreach (DataRow tagRow in allUserDefinedTagRows.Rows)
            {
                string tagName = tagRow["TagName"] as string;
                // NOTE: if there are any tags in that table that are the same as one of the hardcoded tags above, its value will be replaced here too !!
                string htmlText2 = tagRow["HTMLContent"] as string;
                htmlText = htmlText.Replace(string.Format("[[{0}]]", tagName), GetTagReplacementString(tagName, htmlText2));
            }

            expandedDescription = htmlText;

            // Runs after every other tag. Zero means no profile was selected, so [[ReturnWithin]]
            // and [[ReturnPolicyDescription]] then stay in the output.
            if (wlReturnProfileID > 0)
                expandedDescription = ExpandReturnPolicyVariables(site, userID, wlReturnProfileID, expandedDescription);

            // The footer is appended after the content and the version comment is put in front.
            // Both are added only when logo insertion is permitted and there is no no-logo
            // subscription.
            if (MainWindowViewModel.IsInsertionOfWLLogoPermitted && !MainWindowViewModel.HasSubscribedForNoLogo)
            {
                expandedDescription += "<CENTER><a href='http://www.listingtool.example' title='DordaNix - Home Page' target='_blank'>" +
                                        "<img src='http://www.listingtool.example/images/PoweredByLogo.png' border='0' align='absbottom' alt='Powered by DordaNix' longdesc='DordaNix - The Ultimate eBay Listing Tool'/>" +
                                        "<br/>DordaNix - The Ultimate eBay Listing Tool</a></CENTER>";

                return string.Format("<!-- DordaNix Version: {0} -->", MainWindowViewModel.Instance.AppVersionString) + expandedDescription;
            }
            return expandedDescription;
        }

        /// <summary>
        /// This method is made into a separate method from ExpandListingTemplate because when the user is in the Ad Template editor then
        /// selecting a product will auto-replace the Picture tags in the HtmlContent you are editing with the picture from the product's table.
        /// </summary>
        internal static string ExpandAllPictures(long productID, string htmlContent)
        {
            DataTable pictureRows = DbManager.GetAllPicturesForProduct(productID, null, null);
            if (pictureRows != null)
            {
                int pictureNumber = 0;
                bool bNeedToSavePictures = false;
                // Picture numbers follow the row order of GetAllPicturesForProduct and start at 1.
                foreach (DataRow row in pictureRows.Rows)
                {
                    pictureNumber++;
                    int localImageWidth, localImageHeight;
                    // The file is read only when a local path exists and either stored size is
                    // missing. Measured sizes go into the row and are saved once after the loop.
                    if (!string.IsNullOrWhiteSpace(row["LocalPath"] as string) && (row["LocalImageWidth"] == DBNull.Value || row["LocalImageHeight"] == DBNull.Value))
                    {
                        GetImageDimensions(row["LocalPath"] as string, out localImageHeight, out localImageWidth);
                        row["LocalImageHeight"] = localImageHeight;
                        row["LocalImageWidth"] = localImageWidth;
                        bNeedToSavePictures = true;
                    }
                    else
                    {
                        // With no local path and no stored size, both values are 0, which
                        // GetTagReplacementString treats as no attribute.
                        localImageWidth = row["LocalImageWidth"] != DBNull.Value ? Convert.ToInt32(row["LocalImageWidth"]) : 0;
                        localImageHeight = row["LocalImageHeight"] != DBNull.Value ? Convert.ToInt32(row["LocalImageHeight"]) : 0;
                    }

                    String replacementString = row["UploadedPath"] as string;
                    // A blank uploaded path turns Picture and ClickablePicture for this number
                    // into empty marker pairs, and PicSrc into an empty string.
                    if (string.IsNullOrWhiteSpace(replacementString))
                        replacementString = String.Empty;

                    // For a picture like 'Picture1' tag, we want to replace it with html tags like '<img src="pics.ebay.co.au/image1" width="500px" hright="500px"'
                    String hardcodedTagNameToUse = "Picture" + pictureNumber;
                    htmlContent = htmlContent.Replace("[[" + hardcodedTagNameToUse + "]]", GetTagReplacementString(hardcodedTagNameToUse, replacementString, localImageWidth, localImageHeight));

                    // For picture like 'ClickablePicture1' we want to replace it with HTML tags like:
                    // <a href="pics.ebay.co.au/image1" target="_blank"><img src="pics.ebay.co.au/image1" width="500px" hright="500px"/></a>'
                    hardcodedTagNameToUse = "ClickablePicture" + pictureNumber;
                    htmlContent = htmlContent.Replace("[[" + hardcodedTagNameToUse + "]]", GetTagReplacementString(hardcodedTagNameToUse, replacementString, localImageWidth, localImageHeight));

                    // For picture like 'PicSrc1' we want to replace it with <img src="pics.ebay.co.au/image1" width="500px" hright="500px"/></a>'
                    // NOTE using this pictag like in 'myCarouselTaggedPropertiesWidth = {dimensions: {width: '[[!PicSrc1]]', height: '[[PicSrc1]]', orientation: 'L'}};' ... HTML dropdown will die when there is a space in the HTML, but other browsers will be ok
                    hardcodedTagNameToUse = "PicSrc" + pictureNumber;
                    htmlContent = htmlContent.Replace("[[" + hardcodedTagNameToUse + "]]", GetTagReplacementString(hardcodedTagNameToUse, replacementString, localImageWidth, localImageHeight));
                }

                // if the user is allowed to have 12 pictures - empty out the <PicScr12...> picture if it is not being used
                // Where we are doing this:           $.ajax({url: "[[PicSrc12!http://pics.ebay.com/aw/pics/listings/bkgnds/01/bullet02.gif]]",
                // under the assumption that we don't usually want to default to a blue bullet picture.
                // later in the thumbnails we check for length() > 50 to not show any differences between not hooked up or hooked up but not found
                while (pictureNumber <= 12)
                {
                    pictureNumber++;
                    String hardcodedTagNameToUse = "PicSrc" + pictureNumber;
                    htmlContent = htmlContent.Replace("[[" + hardcodedTagNameToUse + "]]", GetTagReplacementString(hardcodedTagNameToUse, ""));
                }

                if (bNeedToSavePictures)
                    DbManager.SaveChanges(pictureRows, DatabaseManager.TableNamesEnum.Pictures.ToString(), null, null);
            }

            // if the user doesn't have any pictures, then we need to take out the pictures using this logic - e.g. in case we are in the Ad template editor so tags like [[Picture1]] must be removed
            for (int ctr = 1; ctr <= 12; ctr++)
            {
                string hardcodedTagNameToUse = "Picture" + ctr;
                htmlContent = htmlContent.Replace("[[" + hardcodedTagNameToUse + "]]", GetTagReplacementString(hardcodedTagNameToUse, string.Empty));
                hardcodedTagNameToUse = "ClickablePicture" + ctr;
                htmlContent = htmlContent.Replace("[[" + hardcodedTagNameToUse + "]]", GetTagReplacementString(hardcodedTagNameToUse, string.Empty));
            }
            return htmlContent;
        }

        /// <summary>
        /// Description can contain [[Ad Zone (Custom Field)]]
        // The name of the custom field is 'Ad Zone' and in the product table there will be a ProductCustomFieldValues DO whose ProductCustomFieldName=="Ad Zone" 
        /// </summary>
        private static string ExpandProductCustomFields(string htmlContent, string cfNamesAndValues)
        {
            // A tag has the form [[Ad Zone (Custom Field)]]. The field name is the text between
            // the nearest "[[" before the ending and the ending itself, here "Ad Zone".
            string endingPattern = " (Custom Field)]]";

            int endingTagPos;
            Dictionary<string, string> customFieldValuesByName = CreateMapOfCustomFieldValuesByName(cfNamesAndValues);
            // Each pass removes one " (Custom Field)]]" ending, so the loop terminates. A name not
            // found in the map is replaced by an empty string, not left in place. Values are
            // inserted without BeginTag/EndTag comments. A value that itself contains the ending
            // pattern is expanded on a later pass, because the search always restarts from the
            // beginning of the text.
            while ((endingTagPos = htmlContent.IndexOf(endingPattern)) != -1)
            {
                string beginningStr = htmlContent.Substring(0, endingTagPos);
                string remainingStr = htmlContent.Substring(endingTagPos + endingPattern.Length);

                // find the beginning pattern
                int begingTagPos = beginningStr.LastIndexOf("[[");
                // An ending with no "[[" before it stops all further expansion. That tag and every
                // later custom field tag then stay in the text unchanged.
                if (begingTagPos == -1)  // not found
                    break;

                string cfName = beginningStr.Substring(begingTagPos + 2);
                beginningStr = beginningStr.Substring(0, begingTagPos);
                string valueStrToReplaceWith = string.Empty;
                if (customFieldValuesByName.ContainsKey(cfName))
                    valueStrToReplaceWith = customFieldValuesByName[cfName];

                htmlContent = beginningStr + valueStrToReplaceWith + remainingStr;
            }
            return htmlContent;
        }

        /// <summary>
        /// Picture and ClickablePicture tags with a non-blank value become img markup wrapped in
        /// marker comments. The prefix test also catches any user-defined tag whose name starts
        /// with "Picture". PicSrc tags return the bare value with no comments, so it can sit inside
        /// an attribute or script string. Every other tag, and blank picture values, get the value
        /// placed between BeginTag/EndTag comments, and a null value yields the comments alone.
        /// </summary>
        private static string GetTagReplacementString(string tagName, string valueToReplaceWith, int width = 0, int height = 0)
        {
            if (!string.IsNullOrWhiteSpace(valueToReplaceWith))
            {
                if (tagName.StartsWith("Picture"))
                {
                    if (!MainWindowViewModel.UseWidthAndHeightForPicturesInTemplates)
                    {
                        return GetStartingHTMLComments(tagName) + "<img src='" + valueToReplaceWith + "'/>" + GetEndingHTMLComments(tagName);
                    }
                    else
                        return GetStartingHTMLComments(tagName) + "<img src='" + valueToReplaceWith + "' " + (width > 100 ? "width = '" + width + "' " : "") +
                                                                (height > 100 ? "height = '" + height + "' " : "") +
                                                                "/>" + GetEndingHTMLComments(tagName);
                }
                else
                    if (tagName.StartsWith("ClickablePicture"))
                {
                    if (!MainWindowViewModel.UseWidthAndHeightForPicturesInTemplates)
                    {
                        return GetStartingHTMLComments(tagName) + "<a href='" + valueToReplaceWith + "' target='_blank'><img border='0' src='" + valueToReplaceWith + "'/></a>" + GetEndingHTMLComments(tagName);
                    }
                    else
                        return GetStartingHTMLComments(tagName) + "<a href='" + valueToReplaceWith + "' target='_blank'><img border='0' src='" + valueToReplaceWith + "' " + (width > 100 ? "width = '" + width + "' " : "") +
                                                                ((height > 100 ? "height = '" + height + "' " : "")) +
                                                                "/></a>" + GetEndingHTMLComments(tagName);
                }
            }

            if (tagName.StartsWith("PicSrc"))
            {
                if (!MainWindowViewModel.UseWidthAndHeightForPicturesInTemplates)
                    return valueToReplaceWith;
                else
                    return valueToReplaceWith;
            }

            return GetStartingHTMLComments(tagName) + valueToReplaceWith + GetEndingHTMLComments(tagName);
        }

        /// <summary>
        /// This will wrap the passed in tag in html comments that one can use to recognize the Description is not a raw description but a Html Ad Template
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns>A string that is a an HTML comment</returns>
        private static string GetEndingHTMLComments(string tagName)
        {
            // This text must match endTagFormat in the extraction methods character for character,
            // spaces included, or the description cannot be cut back out.
            return "<!-- EndTag:" + tagName + " -->";
        }

        /// <summary>
        /// This will wrap the passed in tag in html comments that one can use to recognize the Description is not a raw description but a Html Ad Template
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns>A string that is a an HTML comment</returns>
        private static string GetStartingHTMLComments(string tagName)
        {
            // This text must match startTagFormat in the extraction methods character for
            // character, spaces included.
            return "<!-- BeginTag:" + tagName + " -->";
        }

        internal static string TestConvertDescriptionBackToUseAdTemplateTags()
        {
            return string.Empty;
        }

        /// <summary>
        /// This method is used to re-extract the html fields like [[Title]] and [[Picture1]] back into the 
        /// Title and Description and also sets things like the Picture1 Uploaded Path etc - it reverse the invoking of the ExpandListingTemplate method above
        /// </summary>
        /// <param name="eBayDescription">the eBayDescription that is in Ebay</param>
        private static string ExtractDescriptionFromeBayDescriptionIfAdTemplateWasUsed(String eBayDescription)
        {
            /*
             * This gets a little tricky since there are two phases - one phase we wrap all the variables like [Picture1] with HTML comments like 
             * <!-- BeginTag:Picture1 --><img src='...'/><!-- EndTag:Picture1 -->
             * and then second phase we look for those HTML Tags we created in the first phase to get the values back.
             
             * So what we really need to do is to find <!-- BeginTag:Description --> and </!-- EndTag:Description -->
             * and get whatever is in between those tags and that is the new eBay description
             */
            string startTagFormat = "<!-- BeginTag:Description -->";
            string endTagFormat = "<!-- EndTag:Description -->";

            // Only the first Description block is used. The end marker is searched from the start
            // marker onward, so an EndTag before it is ignored. A missing marker returns the input
            // unchanged, which covers descriptions not built from a template.
            int startPos = eBayDescription.IndexOf(startTagFormat);
            if (startPos == -1)
                return eBayDescription;

            int endPos = eBayDescription.IndexOf(endTagFormat, startPos);
            if (endPos == -1)
                return eBayDescription;

            // The length excludes both markers. For example, "<!-- BeginTag:Description -->abc<!--
            // EndTag:Description -->" yields "abc".
            string newEbayDescription = eBayDescription.Substring(startPos + startTagFormat.Length, endPos - startPos - startTagFormat.Length);
            return newEbayDescription;
        }

        /// <summary>
        /// Takes an HTML text obtained from Ebay for a product - and tries to reverse parse it so that
        /// tags like [Title] and [Picture1] are re-extracted from the html code.
        /// This method is no longer used however
        /// </summary>
        /// <param name="eBayDescription"></param>
        /// <returns></returns>
        internal static string ConvertDescriptionBackToUseAdTemplateTagsOLD(String eBayDescription)
        {
            string startTagFormat = "<!-- BeginTag:";
            string endTagFormat = "<!-- EndTag:";
            string ender = " -->";

            int pos;
            int offset = 0;
            // Each pass turns the first BeginTag-to-EndTag block into [[tagName]], using the name
            // from the BeginTag. The EndTag's name is not compared. The loop stops at the first
            // incomplete marker and leaves the rest as HTML.
            while ((pos = eBayDescription.IndexOf(startTagFormat)) != -1)
            {
                int pos1 = eBayDescription.IndexOf(ender, pos);
                if (pos1 == -1)
                {
                    // this means that user didn't save it under WishList so Startup the HTML without this WishList-specific HTML reparsing
                    break;
                }
                string tagName = eBayDescription.Substring(pos + startTagFormat.Length, pos1 - pos - startTagFormat.Length);

                offset = pos1 + ender.Length;
                pos1 = eBayDescription.IndexOf(endTagFormat, offset);
                if (pos1 == -1)
                {
                    // this means that user didn't save it under WishList so Startup the HTML without this WishList-specific HTML reparsing
                    break;
                }
                pos1 = eBayDescription.IndexOf(ender, pos1);
                if (pos1 == -1)
                {
                    // this means that user didn't save it under WishList so Startup the HTML without this WishList-specific HTML reparsing
                    break;
                }
                eBayDescription = eBayDescription.Substring(0, pos) + "[[" + tagName + "]]" + eBayDescription.Substring(pos1 + ender.Length);
            }
            return eBayDescription;
        }

        /// <summary>
        /// This method is used to re-expands the html fields like [[Return Policy]] with its actual values
        /// </summary>
        private static string ExpandReturnPolicyVariables(eBayAPIManager.ebaySvc.SiteCodeType Site, string UserID, long wlReturnProfileID, string Description)
        {
            string expandedDescription = Description;

            DataTable data = DbManager.GetReturnPolicyProfileByWLID(Site, wlReturnProfileID, UserID, null, null);

            // Without a matching profile row the text is returned unchanged and the return policy
            // tags remain.
            if (data == null || data.Rows.Count == 0)
                return expandedDescription;

            DataRow row = data.Rows[0];

            string newReturnsWithinOption = row["ReturnsWithinOption"] as string;
            if (string.IsNullOrWhiteSpace(newReturnsWithinOption))
                newReturnsWithinOption = string.Empty;
            // For example, "Days_30" becomes "30 days". An empty option gives " days".
            if (newReturnsWithinOption.StartsWith("Days_"))
                newReturnsWithinOption = newReturnsWithinOption.Replace("Days_", "");

            expandedDescription = expandedDescription.Replace("[[ReturnWithin]]", GetTagReplacementString("ReturnWithin", newReturnsWithinOption + " days"));

            // A null policy description yields only the marker comments.
            expandedDescription = expandedDescription.Replace("[[ReturnPolicyDescription]]", GetTagReplacementString("ReturnPolicyDescription", row["Description"] as string));

            return expandedDescription;
        }

        /// <summary>
        /// This gets the InHtmlContent for the specified Ad Template in the Ad Template Table with the same ID - TemplateID
        /// </summary>
        /// <returns></returns>
        private static string GetAdTemplateHtmlContent(long adTemplateID, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            DataTable adTemplateRows = DbManager.GetAdTemplateByID(adTemplateID, dbConnection, dbTransaction);
            // Returns null when no template row exists, and callers treat that the same as blank
            // content.
            if (adTemplateRows == null || adTemplateRows.Rows.Count == 0)
                return null;

            return adTemplateRows.Rows[0]["HTMLContent"] as string;
        }

        /// <summary>
        /// This checks the Db to see its MaxAppVersion and the MaxAppVersion is the greatest version of DordaNix App that has ever ran.
        /// if the DordaNix App is started from an older version, it will try to shutDown DordaNix and not allow it to be run.
        /// If there was an upgrade, this method will also upgrade the Db to the new standard.
        /// </summary>
        /// <returns>true if the app was run from an older version than the one recorded in the Db, otherwise false.</returns>
        internal static bool UpgradeDatabaseIfRequired(BaseViewModel owner, int appMajorVersion, int appMinorVersion, int appBuildVersion)
        {
			MainWindowViewModel.Instance.SplashMessage = "Verifying Version...";

            string maxAppVersion = DbManager.GetSettingValue(DataObject.SettingNameEnum.MaxAppVersion);
            int dbMajorVersion = 0, dbMinorVersion = 0, dbBuildVersion = 0;
            bool CreateVersionKeyAtTheEnd = false, wasAppRunFromOlderVersion = false, bIsAnUpgrade = false;

            // A blank setting counts as a first run. There is no upgrade, and the current version
            // is only recorded at the end.
            if (string.IsNullOrWhiteSpace(maxAppVersion))
            {
                // This would be the first run.
                CreateVersionKeyAtTheEnd = true;
            }
            else
            {
                // otherwise, Compare the numbers
                try
                {
                    // Needs at least three dot-separated numbers, and any extra parts are ignored.
                    // A failed parse jumps to the catch, which treats it as an upgrade. Parts
                    // parsed before the failure keep their values and the rest stay 0, so "2.x"
                    // reaches HandleVersionUpgrade as 2.0.0.
                    string[] maxAppVersionDigits = maxAppVersion.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    dbMajorVersion = int.Parse(maxAppVersionDigits[0]);
                    dbMinorVersion = int.Parse(maxAppVersionDigits[1]);
                    dbBuildVersion = int.Parse(maxAppVersionDigits[2]);

                    // A stored 1.3.1812 is compared as 1.3.181. An app build above 181 in 1.3 then
                    // counts as an upgrade rather than an older run.
                    if (dbMajorVersion == 1 && dbMinorVersion == 3 && dbBuildVersion == 1812)
                        dbBuildVersion = 181; // Adjust for the mistake that was made in 1.3.1812

                    // The comparison is ordered major, then minor, then build. For example, stored
                    // 1.4.10 against app 1.3.500 is an older run, and app 2.0.0 is an upgrade.
                    // Equal versions set neither flag, so nothing is saved. An older run also
                    // leaves the stored maximum unchanged.
                    if (appMajorVersion > dbMajorVersion)
                    {
                        bIsAnUpgrade = true;
                        CreateVersionKeyAtTheEnd = true;
                    }
                    else if (appMajorVersion == dbMajorVersion)
                    {
                        if (appMinorVersion > dbMinorVersion)
                        {
                            bIsAnUpgrade = true;
                            CreateVersionKeyAtTheEnd = true;
                        }
                        else if (appMinorVersion == dbMinorVersion)
                        {
                            if (appBuildVersion > dbBuildVersion)
                            {
                                bIsAnUpgrade = true;
                                CreateVersionKeyAtTheEnd = true;
                            }
                            else if (appBuildVersion < dbBuildVersion)
                            {
                                // Yell at the person in case they need to remake their installer
                                wasAppRunFromOlderVersion = true;
                            }
                        }
                        else
                        {
                            // person ran the old app - see bug WL-1151 - Dordanix 1.3.18.12 executable changed the version number to be 1.3.18.12 which is a mistake!
                            wasAppRunFromOlderVersion = true;
                        }

                    }
                    else
                    {
                        // db has a higher version and we ran the older app - yell at the user!
                        wasAppRunFromOlderVersion = true;
                    }
                }
                catch (Exception)
                {
                    bIsAnUpgrade = true;
                    CreateVersionKeyAtTheEnd = true;
                    //  not important because this is only used to do an upgrade
                }
            }

            // if this version of the app requires a database upgrade
            if (bIsAnUpgrade)
            {
				// Need to close to Splashscreen so the Messagebox is visible ...
				MainWindowViewModel.Instance.SplashScreenVisibility = System.Windows.Visibility.Collapsed.ToString();

				if (MessageBox.Show("Do you want to backup your database now?", "Version upgrade", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
				{
					MainWindowViewModel.Instance.SplashScreenVisibility = System.Windows.Visibility.Visible.ToString();
					MainWindowViewModel.Instance.SplashMessage = "Backing up database before doing upgrade...";

					// Backup the current database first before trying to migrate
					ToolsOptionsViewModel toolsOptionsViewModelObj = new ToolsOptionsViewModel(MainWindowViewModel.Instance);
					// The backup runs before HandleVersionUpgrade, so it holds the data as it was
					// before migration.
					toolsOptionsViewModelObj.BackupDatabase();
				}

				MainWindowViewModel.Instance.SplashScreenVisibility = System.Windows.Visibility.Visible.ToString();
				MainWindowViewModel.Instance.SplashMessage = "Upgrading database...";
				MainWindowViewModel.Instance.SplashMessage1 = "This may take a long time";
				MainWindowViewModel.Instance.SplashMessage2 = "Please be patient";

				VersionUpgradeViewModel viewModelObj = null;
				try
				{
					viewModelObj = new VersionUpgradeViewModel(owner);
					// This receives the version read from the database, not the app version. That
					// lets the upgrade step start from the stored schema level.
					viewModelObj.HandleVersionUpgrade(dbMajorVersion, dbMinorVersion, dbBuildVersion);
					// A reported failure stops the new version from being saved, so the next start
					// tries the upgrade again. An exception is passed to the handler and also
					// stops the new version from being saved.
					if (!viewModelObj.UseCaseResponse.IsSuccessful())
					{
						CreateVersionKeyAtTheEnd = false;
						// owner may be null, and then the failure is not shown to the user.
						if (owner != null)
							owner.Message = new Common.ErrorMessageType(viewModelObj.UseCaseResponse.GetFirstErrorMessage);
					}
				}
				catch (System.Exception ex)
				{
					CreateVersionKeyAtTheEnd = false;
					WLExceptionHandler.HandleException(ex, MainWindowViewModel.Instance);
				}
				finally
				{
					MainWindowViewModel.Instance.SplashMessage1 = null;
					MainWindowViewModel.Instance.SplashMessage2 = null;

					// The upgrade view is closed even after a failure or an exception.
					if (viewModelObj != null)
						viewModelObj.CloseCommand.Execute(parameter: null);
				}
			}

            if (CreateVersionKeyAtTheEnd)
            {
                // Written in the same "major.minor.build" form that is parsed above, for example
                // "1.4.205".
                maxAppVersion = appMajorVersion.ToString() + "." + appMinorVersion.ToString() + "." + appBuildVersion.ToString();
                DbManager.SaveSettings(DataObject.SettingNameEnum.MaxAppVersion.ToString(), maxAppVersion);
            }

            // True only when the stored version is higher than the running app.
            return wasAppRunFromOlderVersion;
        }

        /// <summary>
        /// This method looks at the Db MaxAppVersion key and compares to what the passed in appVersion is.
        /// This method is used for the version upgrade feature so that we can determine if we need to try
        /// upgrading the database (we only need to upgrade db if the app is being upgraded - not downgraded or restarted)
        /// </summary>
        /// <param name="appMajorVersion"></param>
        /// <param name="appMinorVersion"></param>
        /// <param name="appBuildVersion"></param>
        /// <returns>true if the dbVersion is the same as the app version, false if for any reason the dbVersion differs from the app version.</returns>
        internal static bool IsAppVersionSameAsDbVersion(int appMajorVersion, int appMinorVersion, int appBuildVersion, System.Data.Common.DbConnection dbConnection, System.Data.Common.DbTransaction dbTransaction)
        {
            try
            {
                string maxAppVersion = DbManager.GetSettingValue(DataObject.SettingNameEnum.MaxAppVersion, dbConnection: dbConnection, dbTransaction: dbTransaction);
                // A missing or unparsable setting counts as different. Only an exact match of all
                // three parts returns true.
                if (string.IsNullOrWhiteSpace(maxAppVersion))
                    return false;

                string[] maxAppVersionDigits = maxAppVersion.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int dbMajorVersion = int.Parse(maxAppVersionDigits[0]);
                int dbMinorVersion = int.Parse(maxAppVersionDigits[1]);
                int dbBuildVersion = int.Parse(maxAppVersionDigits[2]);

                if (appMajorVersion != dbMajorVersion
                    || appMinorVersion != dbMinorVersion
                    || appBuildVersion != dbBuildVersion)
                    return false;

                return true;
            }
            catch (Exception)
            {
                //  not important because this is only used to do an upgrade
            }

            return false;
        }

        /// <summary>
        /// This returns a list of key-values where the key is the fieldname like "Actual Ship Cost" and Value is the ViewColumnDO
        /// </summary>
        /// <param name="viewType"></param>
        /// <returns></returns>
        private static Dictionary<String, DataObject.ViewColumnDO> BuildListOfAvailableViewColumnsForView(DataObject.ViewTypeEnum viewType)
        {
            List<Main.DataObject.ViewColumnDO> availablecolumns = null;
            if (viewType == DataObject.ViewTypeEnum.ListingTemplateView)
                availablecolumns = BaseViewModel.DbManager.GetListOfAvailableColumnsForListingTemplatesView();
            else if (viewType == DataObject.ViewTypeEnum.ListingView)
                availablecolumns = BaseViewModel.DbManager.GetListOfAvailableColumnsForListingView();
            else if (viewType == DataObject.ViewTypeEnum.TransactionView)
                availablecolumns = BaseViewModel.DbManager.GetListOfAvailableColumnsForTransactionsView();

            Dictionary<String, DataObject.ViewColumnDO> availableColNamesFromTable = new Dictionary<string, DataObject.ViewColumnDO>();
            foreach (Main.DataObject.ViewColumnDO viewColumnDO in availablecolumns)
            {
                // Keys are "table_column" in lower case, for example "listings_itemid".
                // Dictionary.Add throws if two columns produce the same key, including names that
                // differ only in case.
                string key = viewColumnDO.TableName.ToString().ToLower() + "_" + viewColumnDO.ColumnName.ToLower();
                availableColNamesFromTable.Add(key, viewColumnDO);
            }
            return availableColNamesFromTable;
        }
    }
}

/*
 * Builds the SELECT column list for a saved view and seeds system-defined data: default views, ad
 * template tags and a default invoice template. GetViewColumnsAsCSV reads a view's stored column
 * rows and joins them into a comma-separated list of table-prefixed columns, or falls back to a
 * wildcard when no column table is returned. Each Insert method builds its defaults in memory and
 * passes them to a save step. The tag and invoice save helpers load existing rows first, update a
 * row whose tag name or title matches, and add a new row otherwise, so running them again rewrites
 * existing entries rather than adding more.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;
using System.Data;
using System.Data.Common;
using Main.DataObject;
using System.Transactions;
using System.Windows;
using System.Security;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using Microsoft.VisualBasic;

namespace Main.DatabaseManager
{
	public abstract partial class BaseSQLServerDatabaseManagerType
	{
        /// <summary>
        /// Returns the column list for a view's SELECT clause. When the view's columns are found,
        /// each becomes "prefix.column", with custom fields wrapped in the start and end markers.
        /// When none are found, a wildcard is returned. With generateColumnListOnlyForPrimaryTable
        /// set, both paths keep only the main table of the four known view types.
        /// </summary>
        public string GetViewColumnsAsCSV(ViewTypeEnum viewType, string viewName, bool generateColumnListOnlyForPrimaryTable = false,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            DataTable selectClauseColumns = null;
            // A null, empty or whitespace name skips the lookup, so selectClauseColumns stays null
            // and the wildcard fallback below is used.
            if (!string.IsNullOrWhiteSpace(viewName))
            {
                // Each returned row must supply TableName, IsCustomField and ColumnName, which the
                // loop below reads.
                selectClauseColumns = GetViewColumns(viewType, viewName, true, null, null);
            }

            // Only a null table takes the wildcard path. A table with zero rows goes to the loop,
            // appends nothing and returns an empty string.
            if (selectClauseColumns == null)
            {
                // For the four known view types the fallback is limited to the main table. If
                // GetTablePrefix returns p, the result is "p.*". Any other view type gets a bare
                // "*".
                if (generateColumnListOnlyForPrimaryTable)
                {
                    if (viewType == ViewTypeEnum.ListingTemplateView)
                    {
                        string tablePrefix = GetTablePrefix(TableNamesEnum.ListingTemplates);

                        return tablePrefix + ".*";
                    }
                    else if (viewType == ViewTypeEnum.ListingView)
                    {
                        string tablePrefix = GetTablePrefix(TableNamesEnum.Listing);

                        return tablePrefix + ".*";
                    }
                    else if (viewType == ViewTypeEnum.TransactionView)
                    {
                        string tablePrefix = GetTablePrefix(TableNamesEnum.Transactions);

                        return tablePrefix + ".*";
                    }
                    else if (viewType == ViewTypeEnum.AmznTransactionView)
                    {
                        string tablePrefix = GetTablePrefix(TableNamesEnum.AmznOrderItem);

                        return tablePrefix + ".*";
                    }
                    else
                        return "*";
                }
                else
                {
                    // Without the primary-table restriction, the fallback selects every column of
                    // every joined table.
                    return "*";
                }
            }
            else
            {
                // Accumulates the joined list in row order as the column definitions were
                // returned.
                StringBuilder selectedCol = new StringBuilder();
                // The comma is written before every kept entry except the first. Because skipped
                // rows continue before this point, filtered rows never leave a stray or doubled
                // comma.
                bool isFirst = true;
                foreach (DataRow row in selectClauseColumns.Rows)
                {
                    // A DBNull TableName yields null here, which Enum.Parse rejects with an
                    // exception.
                    string tableName = row["TableName"] as string;
                    // Convert.ToBoolean accepts a stored bool or a "True"/"False" string. A DBNull
                    // value would throw.
                    bool isCustomField = Convert.ToBoolean(row["IsCustomField"]);
                    // TableName must exactly match a TableNamesEnum member name; the parse is
                    // case-sensitive, and an unknown name throws ArgumentException and aborts the
                    // whole list.
                    TableNamesEnum tNames = (TableNamesEnum)Enum.Parse(typeof(TableNamesEnum), tableName);

                    // Keeps only rows from the view type's main table. For view types outside
                    // these four, every row is kept even with the flag set.
                    if (generateColumnListOnlyForPrimaryTable)
                    {
                        if (viewType == ViewTypeEnum.ListingTemplateView)
                        {
                            if (tNames != TableNamesEnum.ListingTemplates)
                            {
                                continue;
                            }
                        }
                        else if (viewType == ViewTypeEnum.ListingView)
                        {
                            if (tNames != TableNamesEnum.Listing)
                            {
                                continue;
                            }
                        }
                        else if (viewType == ViewTypeEnum.TransactionView)
                        {
                            if (tNames != TableNamesEnum.Transactions)
                            {
                                continue;
                            }
                        }
                        else if (viewType == ViewTypeEnum.AmznTransactionView)
                        {
                            if (tNames != TableNamesEnum.AmznOrderItem)
                            {
                                continue;
                            }
                        }
                    }


                    // Only the first kept row skips the separator.
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        selectedCol.Append(",");
                    }

                    // Custom fields are bracketed by marker constants so later code can find them
                    // in the SQL text. For example, a plain Title and a custom Colour from a table
                    // with prefix p give "p.Title,<start>p.Colour<end>", where start and end are
                    // the two markers.
                    if (isCustomField)
                    {
                        selectedCol.Append(MainNonUIConstantsType.CUSTOM_FIELD_START_MARKER);
                    }

                    // The prefix comes from the parsed table name of this row, not from the view
                    // type, so columns from joined tables keep their own prefix.
                    selectedCol.Append(GetTablePrefix(tNames) + ".");

                    // The column name is appended as stored, with no quoting or escaping.
                    selectedCol.Append(row["ColumnName"] as string);

                    if (isCustomField)
                    {
                        selectedCol.Append(MainNonUIConstantsType.CUSTOM_FIELD_END_MARKER);
                    }
                }
                // Example: two kept rows from a table with prefix p, columns A and B, give
                // "p.A,p.B".
                return selectedCol.ToString();
            }
        }

		/// <summary>
		/// Inserts the default ListingTemplates and ListingViews Views
		/// </summary>
		public void InsertDefaultViews()
		{
		    // PREV NAME Overview + Automation Rule Details
			string viewName;
			// The delete matches on the exact display text, so it must equal the stored name
			// character for character. The name returned through the out parameter is not read
			// afterwards.
			DeleteView(ViewTypeEnum.ListingTemplateView, "Overview + Automation Rule Details", out viewName, true);

			// Each factory builds one view object and SaveView stores it. The calls run one after
			// another in this order.
			ViewDO productView = ViewDO.CreateProductView_Overview();
            SaveView(productView);
            
            // Four listing template views follow: the plain overview, then variants with product
            // identifiers, options and auto-list rule details.
            ViewDO listingTemplatesView = ViewDO.CreateListingTemplatesView_Overview();
            SaveView(listingTemplatesView);
            ViewDO listingTemplatesViewWithProductIdentifiers = ViewDO.CreateListingTemplatesView_OverviewWithProductIdentifiers();
            SaveView(listingTemplatesViewWithProductIdentifiers);
            ViewDO listingTemplatesViewWithOptions = ViewDO.CreateListingTemplatesView_OverviewWithOptions();
            SaveView(listingTemplatesViewWithOptions);
            ViewDO listingTemplatesViewWithRuleDetails = ViewDO.CreateListingTemplatesView_OverviewWithAutoListRuleDetails();
            SaveView(listingTemplatesViewWithRuleDetails);

			// The same four variants are then saved for listing views.
			ViewDO listingViewOverviewView = ViewDO.CreateListingView_Overview();
            SaveView(listingViewOverviewView);
            ViewDO listingViewOverviewWithProductIdentifiersView = ViewDO.CreateListingView_OverviewWithProductIdentifiers();
            SaveView(listingViewOverviewWithProductIdentifiersView);
            ViewDO listingViewOverviewWithOptionsView = ViewDO.CreateListingView_OverviewWithOptions();
            SaveView(listingViewOverviewWithOptionsView);

            ViewDO listingViewOverviewWithRuleDetailsView = ViewDO.CreateListingView_OverviewWithRuleDetails();
            SaveView(listingViewOverviewWithRuleDetailsView);

            // Finally one overview view each is saved for transactions and for Amazon order items,
            // matching the two remaining view types handled in GetViewColumnsAsCSV.
            ViewDO transactionsViewOverviewView = ViewDO.CreateTransactionView_Overview();
            SaveView(transactionsViewOverviewView);

            ViewDO amznTransactionsViewOverview = ViewDO.CreateAmznTransactionView_Overview();
            SaveView(amznTransactionsViewOverview);
		}

	

		/// <summary>
		/// Builds the fixed set of system ad template tags and passes them all to
		/// SaveSystemAdTemplateTags in one call. Every tag here has empty HTML content and the
		/// system flag set.
		/// </summary>
		internal void InsertDefaultAdTemplateTags()
		{
			List<AdTemplateTagDOType> listOfSystemDefinedAdTemplateTags = new List<AdTemplateTagDOType>();

			// TagName is the key SaveSystemAdTemplateTags matches on, so changing a name here
			// produces a new row rather than renaming the stored one.
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Title", "eBay Listing title", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("SubTitle", "Listing sub title", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Description", "eBay Listing description", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("BusName", "Your Business name", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("ASIN", "Amazon ASIN", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Mfg", "Manufacturer", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("AmznTitle", "Amazon title", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("AmznDescription", "Amazon description", string.Empty, true));
			// Five bullet, five platinum and five keyword tags are numbered from 1, with one extra
			// generic keywords tag after them.
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Bullet1", "Amazon bullet1", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Bullet2", "Amazon bullet2", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Bullet3", "Amazon bullet3", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Bullet4", "Amazon bullet4", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Bullet5", "Amazon bullet5", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Platinum1", "Amazon platinum1", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Platinum2", "Amazon platinum2", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Platinum3", "Amazon platinum3", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Platinum4", "Amazon platinum4", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Platinum5", "Amazon platinum5", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Keyword1", "Amazon Keyword1", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Keyword2", "Amazon Keyword2", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Keyword3", "Amazon Keyword3", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Keyword4", "Amazon Keyword4", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Keyword5", "Amazon Keyword5", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("GenericKeywords", "Amazon Generic Keywords", string.Empty, true));
			// Twelve picture tags and twelve matching picture-source tags, numbered 1 to 12, are
			// listed in the same order.
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Picture1", "First Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Picture2", "Second Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Picture3", "Third Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Picture4", "Fourth Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Picture5", "Fifth Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Picture6", "Sixth Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Picture7", "Seventh Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Picture8", "Eighth Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Picture9", "Ninth Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Picture10", "Tenth Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Picture11", "Eleventh Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("Picture12", "Twelveth Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PicSrc1", "Source for First Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PicSrc2", "Source for Second Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PicSrc3", "Source for Third Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PicSrc4", "Source for Fourth Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PicSrc5", "Source for Fifth Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PicSrc6", "Source for Sixth Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PicSrc7", "Source for Seventh Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PicSrc8", "Source for Eighth Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PicSrc9", "Source for Ninth Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PicSrc10", "Source for Tenth Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PicSrc11", "Source for Eleventh Picture of the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PicSrc12", "Source for Twelveth Picture of the listing", string.Empty, true));

			// Return policy, SKU, price, package size and weight tags complete the list.
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("ReturnPolicyDescription", "The description of the return policy associated with this listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("ReturnWithin", "Number of days during which Returns are expected", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("SKU", "SKU", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("FixedPrice", "Fixed Price as set in the listing", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PackageLength", "Package Length", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PackageWidth", "Package Width", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("PackageDepth", "Package Depth", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("WeightMajor", "Weight Major", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("WeightMinor", "Weight Minor", string.Empty, true));
			listOfSystemDefinedAdTemplateTags.Add(new AdTemplateTagDOType("FormattedWeight", "Weight", string.Empty, true));


			// All tags are written together through one table and one SaveChanges call.
			SaveSystemAdTemplateTags(listOfSystemDefinedAdTemplateTags);
		}

		/// <summary>
		/// Merges the given system tags into the AdTemplateTags table. A row whose TagName matches
		/// is overwritten with the listed values, and a tag with no match becomes a new row. Stored
		/// system rows that are not in the list are left as they are.
		/// </summary>
		private void SaveSystemAdTemplateTags(List<AdTemplateTagDOType> listOfSystemDefinedAdTemplateTags)
		{
			// Only rows flagged as system tags are loaded, so user-created tags are neither
			// matched nor changed.
			string sql = "SELECT * FROM " + TableNamesEnum.AdTemplateTags + " WHERE IsSystem = 'true'";
			// All of the method's edits are made in this one table, which SaveChanges writes back
			// at the end.
			DataTable dataTable = ExecuteSelectSQL(sql);
			// Adds a temporary column to the loaded table. Each row this method touches is marked
			// false in it, and the column is removed before saving.
			DataColumn isDeletedColumn = AddDeletedColumnToTable(dataTable);

			foreach (AdTemplateTagDOType adTemplateTag in listOfSystemDefinedAdTemplateTags)
			{
				// The tag name is placed inside quotes in a DataTable filter expression, so a row
				// matches only when its TagName equals the listed name.
				DataRow[] dataRows = dataTable.Select(string.Format("TagName = '{0}'", adTemplateTag.TagName));
				DataRow foundRow = null;
				bool isNewRow = false;
				// If several stored rows share a name, only the first one found is updated.
				if (dataRows != null && dataRows.Length > 0)
				{
					foundRow = dataRows[0];
				}
				else
				{
					foundRow = dataTable.NewRow();
					isNewRow = true;
				}

				// The new or found row is marked false in the temporary column before its fields
				// are set.
				foundRow[isDeletedColumn] = false;
				// For an existing row, AcceptChanges commits the temporary-column edit, so that
				// edit alone does not leave the row marked Modified. Any later change in state
				// comes from the field writes below. A new row is not yet in the table and is
				// added as an Added row further down.
				if (!isNewRow)
				{
					foundRow.AcceptChanges();
				}

				SetFieldValue(foundRow, "TagName", adTemplateTag.TagName);
				SetFieldValue(foundRow, "Description", adTemplateTag.Description);
				// Trim is called on HTMLContent, so it must not be null. Every tag built above
				// passes string.Empty.
				SetFieldValue(foundRow, "HTMLContent", adTemplateTag.HTMLContent.Trim());
				SetFieldValue(foundRow, "IsSystem", adTemplateTag.IsSystem);

				// A new row is attached only after its fields are set, so it enters the table
				// complete.
				if (isNewRow)
				{
					dataTable.Rows.Add(foundRow);
				}
			}

			// The temporary column is removed before saving, so it is never written to the
			// AdTemplateTags table.
			RemoveDeletedColumnFromTable(dataTable, isDeletedColumn);
			// Writes the inserted and changed rows back to the AdTemplateTags table.
			SaveChanges(dataTable, TableNamesEnum.AdTemplateTags.ToString());
		}
		
		/// <summary>
		/// Builds the single system invoice template, a title and an HTML body, and stores it
		/// through SaveSystemInvoiceTemplate.
		/// </summary>
		internal void InsertDefaultInvoiceTemplates()
		{
			#region Default Invoice Template Name and html
			// The title is the key SaveSystemInvoiceTemplate uses to find an existing template, so
			// changing it here creates a second template.
			string invDefaultTitle = "Wonder Lister default invoice template";
			// The markup uses double-bracketed placeholders and an element with id SaleTransaction
			// that the template's own notes say repeats for each transaction. The literal is
			// trimmed here and trimmed again when saved.
			string invDefaultHtmlContent = @"
<!DOCTYPE html>
<html>
	<head>
		<meta charset='ISO-8859-1'>
		<title>Invoice</title>
        <style type='text/css'>
		.bodyStyle
		{
		}
		
		.logoStyle
		{
			width:100%; 
			height: 1in; 
			border: 0;
		}
		
		.companyNameStyle
		{
			font-weight: bold;
			font-size: 16px;
			text-align: center;
		}
		
		.invoiceStyle
		{
			text-align: center; 
			font-weight: bold; 
			font-size: 12px; 
			font-family: arial; 
			margin-top: 0.2in;
		}
		
		.addressTableStyle
		{
			width: 100%; 
			margin-top: 0.5in; 
			padding: 0px;
		}
		
		.buyerAddressStyle
		{
			width: 100%; 
			vertical-align: top;
		}
		
		.sellerAddressStyle
		{
			vertical-align: top; 
			white-space: nowrap;
		}
		
		.saleDateStyle
		{
			width: 100%; 
			margin-top: 0.1in;
		}
		
		.salesTableStyle
		{
			width: 100%; 
			margin-top: 0.1in; 
			border: 1px solid black; 
			border-spacing: 10px;
			border-collapse: collapse;
		}
		
		.salesTableHeaderCellStyle
		{
			border: 1px solid black; 
		}
		
		.salesTableItemIDCellStyle
		{
			border: 1px solid black; 
			padding: 3px; 
		}
		
		.salesTableTitleCellStyle
		{
			border: 1px solid black; 
			padding: 3px; 
		}
		
		.salesTableQuantityCellStyle
		{
			border: 1px solid black;
			text-align: right; 
			white-space: nowrap; 
			padding: 3px; 
		}
		
		.salesTableUnitPriceCellStyle
		{
			border: 1px solid black; 
			text-align: right; 
			white-space: nowrap; 
			padding: 3px; 
		}
		
		.salesTableSubTotalCellStyle
		{
			border: 1px solid black; 
			text-align: right; 
			white-space: nowrap;
			padding: 3px; 
		}
		
		.salesTableOrderTotalCellStyle
		{
			border: 1px solid black; 
			padding: 3px; 
			font-weight: bold;
		}
		
		.salesTableQuantityTotalCellStyle
		{
			border: 1px solid black; 
			text-align: right; 
			padding: 3px; 
			font-weight: bold;
		}
		
		.salesTableSubTotalTotalCellStyle
		{
			border: 1px solid black; 
			text-align: right; 
			padding: 3px; 
			font-weight: bold;
		}
		
		.currencyNoteStyle
		{
			text-align: right;
			font-style: italic;
			font-size: small;
		}
		
        </style>
	</head>
	
	<body class='bodyStyle'>
		<!-- ***************************************************** 	-->
		<!-- 					Company logo 						-->
		<!-- 	Uncomment the <div> tag to insert a logo and       	-->
		<!-- 	Change the src to the directory where your logo is 	-->
		<!-- ***************************************************** 	-->
        <!--
		<div>
			<img class='logoStyle' src='' alt='Your logo'/>
		</div>
        -->
		
		<!-- ***************************************************** 	-->
		<!-- 					Company name 						-->
		<!-- 	Uncomment the <div> tag to insert company name     	-->
		<!-- ***************************************************** 	-->
        <!--
		<div class='companyNameStyle'>[[CompanyName]]</div>
        -->
		
		<!-- ***************************************************** 	-->
		<!-- 					Invoice Header  					-->
		<!-- ***************************************************** 	-->
		<div class='invoiceStyle'>I N V O I C E</div>
		
		<!-- ***************************************************** 	-->
		<!-- 			Buyer & Seller addresses table 				-->
		<!-- ***************************************************** 	-->
		<table class='addressTableStyle'>
			<tr>
				<td class='buyerAddressStyle'>
					<div>[[BuyerName]]</div>
					<div>[[BuyerStreet]]</div>
					<div>[[BuyerStreet1]]</div>
					<div>[[BuyerStreet2]]</div>
					<div>[[BuyerCity]]</div>
					<div>[[BuyerStateOrProvince]] [[BuyerPostalCode]]</div>
					<div>[[BuyerCountryName]]</div>
					<div>[[BuyerPhone]]</div>
				</td>
				<td class='sellerAddressStyle'>
					<div>[[SellerName]]</div>
					<div>[[SellerStreet]]</div>
					<div>[[SellerStreet1]]</div>
					<div>[[SellerStreet2]]</div>
					<div>[[SellerCity]]</div>
					<div>[[SellerStateOrProvince]] [[SellerPostalCode]]</div>
					<div>[[SellerCountryName]]</div>
				</td>
			</tr>
		</table>
		
		<!-- ***************************************************** 	-->
		<!-- 				Data of sale 							-->
		<!-- ***************************************************** 	-->
		<p class='saleDateStyle'>Date: [[SaleDate]]</p>
		
		<!-- ***************************************************** 	-->
		<!-- 			Sale transactions table						-->
		<!-- ***************************************************** 	-->
		<table class='salesTableStyle'>
			<tr>
				<!-- ********************************************************************** 	-->
				<!-- 	Change the text to what you like to be printed  						-->
				<!-- 	For example, instead of 'Item ID', you may want to print 'eBay Item' 	-->
				<!-- ***************************************************** 						-->
				<th class='salesTableHeaderCellStyle'>Item ID</th>
				<th class='salesTableHeaderCellStyle'>Item Title</th>
				<th class='salesTableHeaderCellStyle'>Quantity</th>
				<th class='salesTableHeaderCellStyle'>Unit Price</th>
				<th class='salesTableHeaderCellStyle'>Sub Total</th>
			</tr>
			
			<!-- ********************************************************************** 	-->
			<!-- 	This row will repeat for each transaction in this order 				-->
			<!-- 	DO NOT REMOVE THE id='SaleTransaction' 									-->
			<!-- ********************************************************************** 	-->
            <div id='SaleTransaction'>
			    <tr>
				    <td class='salesTableItemIDCellStyle'>[[ItemID]]</td>
				    <td class='salesTableTitleCellStyle'>[[ItemTitle]]</td>
				    <td class='salesTableQuantityCellStyle'>[[Quantity]]</td>
				    <td class='salesTableUnitPriceCellStyle'>[[UnitPrice]]</td>
				    <td class='salesTableSubTotalCellStyle'>[[SubTotal]]</td>
			    </tr>
            </div>
			
			<!-- ********************************************************************** 	-->
			<!-- 	Shipping row	 										-->
			<!-- ********************************************************************** 	-->
			<tr>
				<td class='salesTableItemIDCellStyle'>&nbsp;</td>
				<td class='salesTableTitleCellStyle'>Shipping - [[ShippingServiceDescription]]</td>
				<td class='salesTableQuantityCellStyle'>&nbsp;</td>
				<td class='salesTableUnitPriceCellStyle'>&nbsp;</td>
				<td class='salesTableSubTotalCellStyle'>[[ShippingCharged]]</td>
			</tr>
			
			<!-- ********************************************************************** 	-->
			<!-- 	Sales Tax row. If you do not charge Sales Tax, you can remove this 		-->
			<!-- ********************************************************************** 	-->
			<tr>
				<td class='salesTableItemIDCellStyle'>&nbsp;</td>
				<td class='salesTableTitleCellStyle'>Sales Tax</td>
				<td class='salesTableQuantityCellStyle'>&nbsp;</td>
				<td class='salesTableUnitPriceCellStyle'>&nbsp;</td>
				<td class='salesTableSubTotalCellStyle'>[[SalesTaxAmount]]</td>
			</tr>
			
			<!-- ********************************************************************** 	-->
			<!--	Adjustments row															-->	
			<!-- ********************************************************************** 	-->
			<tr>
				<td class='salesTableItemIDCellStyle'>&nbsp;</td>
				<td class='salesTableTitleCellStyle'>Adjustments</td>
				<td class='salesTableQuantityCellStyle'>&nbsp;</td>
				<td class='salesTableUnitPriceCellStyle'>&nbsp;</td>
				<td class='salesTableSubTotalCellStyle'>[[AdjustmentAmount]]</td>
			</tr>
			
			<!-- ********************************************************************** 	-->
			<!--	Order Total row															-->
			<!-- ********************************************************************** 	-->
			<tr>
				<td class='salesTableItemIDCellStyle'>&nbsp;</td>
				<td class='salesTableOrderTotalCellStyle'>Order Total</td>
				<td class='salesTableQuantityTotalCellStyle'>[[TotalQuantity]]</td>
				<td class='salesTableUnitPriceCellStyle'>&nbsp;</td>
				<td class='salesTableSubTotalTotalCellStyle'>[[OrderTotal]]</td>
			</tr>
		</table>
		
		<!-- ********************************************************************** 	-->
		<!-- 	Currency note															-->
		<!-- ********************************************************************** 	-->
		<p class='currencyNoteStyle'>Note: All prices are in [[Currency]]</p>
	</body>
</html>".Trim();
			#endregion Default Invoice Template Name and html
			// The template is saved in one call, inserted on the first run and rewritten on later
			// runs.
			SaveSystemInvoiceTemplate(invDefaultTitle, invDefaultHtmlContent);
		}

		/// <summary>
		/// Inserts or updates the invoice template with the given title and decides whether it is
		/// the default. It becomes the default only when no template with another title is already
		/// marked default.
		/// </summary>
		private void SaveSystemInvoiceTemplate(string templateTitle, string htmlContent)
		{
			// The flag starts false, so a null result from the first query leaves the template
			// non-default.
			bool isDefault = false;
			// Counts default templates other than this one. Excluding the same title means this
			// template's own earlier default flag does not block it from staying default.
			string sql = "SELECT * FROM " + TableNamesEnum.InvoiceTemplates + " WHERE IsDefault = 'true' AND Title != @p1";
			DbParameter[] args = GetDbParameters(1);
			args[0].Value = templateTitle;
			DataTable thisTable = ExecuteSelectSQL(sql, args);
			// Example: if a user template titled "Mine" is default, one row is returned and
			// isDefault stays false. If no other template is default, zero rows are returned and
			// this template becomes the default.
			if (thisTable != null && thisTable.Rows.Count == 0)
			{
				isDefault = true;
			}

			// The title is passed as a parameter, so its text is never pasted into the SQL.
			sql = "SELECT * FROM " + TableNamesEnum.InvoiceTemplates + " WHERE Title = @p1";
			args = GetDbParameters(1);
			args[0].Value = templateTitle;
			DataTable dataTable = ExecuteSelectSQL(sql, args);

			DataRow templateRow = null;
			// When a row with this title exists, the first one found is updated and its Title,
			// IsSystem and DateCreated are kept.
			if (dataTable != null && dataTable.Rows.Count > 0)
			{
				templateRow = dataTable.Rows[0];
			}
			else
			{
				// A new row gets its title, the system flag and a creation time once. Later runs
				// leave these fields as they are.
				templateRow = dataTable.NewRow();
				templateRow["Title"] = templateTitle;
				templateRow["IsSystem"] = true;
				// The creation time is stored in UTC.
				templateRow["DateCreated"] = DateTime.UtcNow;
				dataTable.Rows.Add(templateRow);
			}

			// The HTML content is overwritten on every run, so edits made to the stored system
			// template are replaced by the built-in markup.
			SetFieldValue(templateRow, "HTMLContent", htmlContent.Trim());
			// IsDefault is rewritten on every run as well. If another template has since become
			// the default, this template loses its default flag on the next run.
			SetFieldValue(templateRow, "IsDefault", isDefault);
			// Writes the new or updated row back to the InvoiceTemplates table.
			SaveChanges(dataTable, TableNamesEnum.InvoiceTemplates.ToString());
		}
	}
}

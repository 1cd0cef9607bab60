/*
 * Saves a listing template, received as an API item, into SQL Server tables. The public entry
 * point turns the item into data objects through builder types and updates the product UPC from a
 * "UPC" item specific. It then hands everything to a locked routine that opens a connection and
 * saves the template row, followed by its item specifics, compatibilities, variations and
 * variation pictures. Each child table is reconciled the same way: the template's existing rows
 * are selected into a DataTable, matched against the incoming objects, updated or added, and
 * written back through SaveChanges. The template row must be saved first, because that save sets
 * eBayListingDO.ListingID, which every later step uses as the ListingTemplateID.
 */
namespace Main.DatabaseManager
{
  using Common;
  using eBayAPIManager.ebaySvc;
  using Main.DataObject;
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.Common;
  using System.Linq;
  using System.Text;
  using System.Xml.Serialization;
  using Common.DataObject;
  using System.Data.SqlClient;
  using Newtonsoft.Json;

  public abstract partial class BaseSQLServerDatabaseManagerType
  {

    #region Saving eBayListingVariationsPicturesType
    /// <summary>
    /// Adds performance recording around the overload that takes the listing ID first. The entity
    /// name and input count are set before the null check, with the count shown as "none" for a
    /// null list. Any exception goes to HandleException, and if that returns, the method returns
    /// false.
    /// </summary>
    private bool SaveListingsVariationsPictures(out MySqlResponseType mySqlResponse, List<ListingVariationPicturesDOType> listingVariationPicturesDOs, long listingID, DbConnection dbConnection, DbTransaction dbTransaction)
    {
      mySqlResponse = new MySqlResponseType();
      mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.SaveListingsVariationsPictures;
      mySqlResponse.PerformanceDataObject.AddInput("Number of Listing Variation Pictures", (listingVariationPicturesDOs != null) ? listingVariationPicturesDOs.Count.ToString() : "none");

      //recording the execution start timing
      DateTime startTime = DateTime.UtcNow;

      // A null list counts as success. Because this return comes before the try, no execution time
      // is stored in that case.
      if (listingVariationPicturesDOs == null)
        return true;

      try
      {
        // Timing is stored in the finally block, so it is recorded whether this call returns
        // normally or throws.
        return SaveListingsVariationsPictures(listingID, listingVariationPicturesDOs, dbConnection, dbTransaction);
      }
      catch (Exception ex)
      {
        HandleException(ex);
      }
      finally
      {
        //recording the execution end timing
        mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
      }

      return false;
    }
    #endregion
    #region Saving Listing Templates

    /// <summary>
    /// Save ebay listing template based on the given listing item.
    /// </summary>
    /// <param name="item"></param>
    /// <param name="productID"></param>
    /// <param name="dbConnection"></param>
    /// <param name="dbTransaction"></param>
    /// <returns></returns>
    public MySqlResponseType SaveListingTemplate(eBayAPIManager.ebaySvc.ItemType item, long productID, DbConnection dbConnection, DbTransaction dbTransaction)
    {
      // The response carries performance data and any exception message. Results from the
      // data-object save are merged into it further down.
      MySqlResponseType mySqlResponse = new MySqlResponseType();
      mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.eBayBaseMethodSaveListingTemplateX12;

      //recording the execution start timing
      DateTime startTime = DateTime.UtcNow;

      try
      {
        //productDO
        ProductDOType productDO = eBayListingProductBuilderType.CreateListingProductDO(item, productID);
        //productPictureDO 
        ProductPictureDOType productPictureDO = ProductPicturesBuilderType.CreateProductPictureDO(item);

        //eBayListingDO 
        eBayListingDOType eBayListingDO = eBayListingBuilderType.CreateListingDO(item, null, productID, this);

        //eBayListingBRdO
        eBayListingBRDDOType eBayListingBRDDOs = eBayListingBRDBuilderType.CreateListingBRDDO(item);

        //eBayCharityProfileDO
        eBayCharityProfileDOType eBayCharityProfileDO = eBayListingCharityProfileBuilderType.CreateListingCharityProfileDO(item);

        //eBayListingItemSpecificsDO
        List<eBayListingItemSpecificsDOType> eBayListingItemSpecificsDOs = eBayListingItemSpecificsBuilderType.CreateListingItemSpecificDO(item);
        //eBayListingVariationsDO
        List<eBayListingVariationDOType> eBayListingVariationDOs = eBayListingVariationsBuilderType.CreateListingVariationDO(item);

        //eBayListingVariationsPicturesDO
        List<ListingVariationPicturesDOType> listingVariationPicturesDOs = eBayListingVariationsPicturesBuilderType.CreateListingVariationPicturesDO(item);
        //eBayListingCompatibilityDO
        List<eBayListingCompatibilityDOType> eBayListingCompatibilityDOs = eBayListingCompatibilityBuilderType.CreateListingCompatibilityDO(item);


        // Compares item specific names with case-sensitive string equality, so only a specific
        // named exactly "UPC" updates the product. If several match, each differing value triggers
        // its own database update, and the last one is the UPC that is saved.
        foreach (eBayListingItemSpecificsDOType eBayListingItemSpecificsDO in eBayListingItemSpecificsDOs)
          if (eBayListingItemSpecificsDO.Name.Equals("UPC"))
            if (productDO.UPC != eBayListingItemSpecificsDO.Value)
            {
              productDO.UPC = eBayListingItemSpecificsDO.Value;
              // The UPC is written straight to the product record through UpdateUPCForProduct,
              // separately from the save below. productDO is also updated so the data-object save
              // sees the new value.
              this.UpdateUPCForProduct(productDO.ProductID, productDO.UPC);
            }

        // This call receives only the data objects. It opens and locks its own connection rather
        // than using the dbConnection and dbTransaction passed into this method.
        MyMethodResponseType saveListingTemplateDataObjectsResponse =
          SaveListingTemplateDataObjects(productDO,
                                         productPictureDO,
                                         eBayListingDO,
                                         eBayListingBRDDOs,
                                         eBayCharityProfileDO,
                                         eBayListingItemSpecificsDOs,
                                         eBayListingVariationDOs,
                                         listingVariationPicturesDOs,
                                         eBayListingCompatibilityDOs);

        // ListingID is assigned when the template row is saved. Copying it back gives the caller's
        // item the template's database ID as a string.
        item.ItemID = eBayListingDO.ListingID.ToString();

        // Merges the timings and messages from the child saves into this method's response.
        mySqlResponse.MergeResponse(saveListingTemplateDataObjectsResponse);


      }
      catch (Exception ex)
      {
        // The exception text goes into the response before HandleException runs, so the caller
        // still sees it if HandleException returns.
        mySqlResponse.AddExceptionMessage(ex);
        HandleException(ex);
      }
      finally
      {
        mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
      }

      return mySqlResponse;
    }

    /// <summary>
    /// Centralized saving listing template component for this class.
    /// </summary>
    /// <param name="productDO"></param>
    /// <param name="productPictureDO"></param>
    /// <param name="eBayListingDO"></param>
    /// <param name="eBayListingBRDDOs"></param>
    /// <param name="eBayCharityProfileDO"></param>
    /// <param name="eBayListingItemSpecificsDOs"></param>
    /// <param name="eBayListingVariationDOs"></param>
    /// <param name="listingVariationPicturesDOs"></param>
    /// <param name="eBayListingCompatibilityDOs"></param>
    /// <returns></returns>
    private MyMethodResponseType
      SaveListingTemplateDataObjects(ProductDOType productDO,
                                     ProductPictureDOType productPictureDO,
                                     eBayListingDOType eBayListingDO,
                                     eBayListingBRDDOType eBayListingBRDDOs,
                                     eBayCharityProfileDOType eBayCharityProfileDO,
                                     List<eBayListingItemSpecificsDOType> eBayListingItemSpecificsDOs,
                                     List<eBayListingVariationDOType> eBayListingVariationDOs,
                                     List<ListingVariationPicturesDOType> listingVariationPicturesDOs,
                                     List<eBayListingCompatibilityDOType> eBayListingCompatibilityDOs)
    {
      // Collects the child-save responses merged in below. A failure of the template row itself
      // adds no message here, because that step returns only a bool.
      MyMethodResponseType myMethodResponse = new MyMethodResponseType();
      myMethodResponse.PerformanceDataObject.EntityName = EntityNameEnum.SaveListingTemplateDataObject;

      //recording the execution start timing
      DateTime startTime = DateTime.UtcNow;

      try
      {
        // createListingLock serialises whole template saves, so two callers never reconcile the
        // same template's rows at the same time.
        lock (createListingLock)
        {

          DbConnection dbConnection = null;
          DbTransaction dbTransaction = null;

          // The using block disposes the connection after all steps, whatever their outcome. The
          // connection is opened only if GetConnection did not already return it open.
          using (dbConnection = GetConnection())
          {
            if (dbConnection.State != ConnectionState.Open)
            {
              dbConnection.Open();
            }


            // Each following step runs only while every earlier step returned true, so the first
            // failure skips all the rest. The order matters: the template save must set
            // eBayListingDO.ListingID before any child step reads it.
            dbTransaction = null;
            try
            {
              bool result = true;

              if (result)
              {
                // Copies the product ID between the product and listing objects before the
                // template row is built, since that row stores eBayListingDO.ProductID.
                SetProductID(eBayListingDO, productDO);
                result = SaveListingTemplate(eBayListingDO, productDO, dbConnection, dbTransaction);
              }

              if (result)
              {
                MySqlResponseType mySqlResponse;
                // The out response from each step is merged immediately, so its timings are kept
                // even when the step fails and later steps are skipped.
                result = SaveListingTemplateItemSpecifics(out mySqlResponse, eBayListingItemSpecificsDOs, eBayListingDO.ListingID, dbConnection, dbTransaction);
                myMethodResponse.MergeResponse(mySqlResponse);
              }

              if (result)
              {
                MySqlResponseType mySqlResponse;
                result = SaveListingTemplateCompatibilities(out mySqlResponse, eBayListingCompatibilityDOs, eBayListingDO.ListingID, dbConnection, dbTransaction);
                myMethodResponse.MergeResponse(mySqlResponse);
              }
              if (result)
              {
                MySqlResponseType mySqlResponse;
                result = SaveListingTemplateVariations(out mySqlResponse, eBayListingVariationDOs, eBayListingDO.ListingID, dbConnection, dbTransaction);
                myMethodResponse.MergeResponse(mySqlResponse);
              }
              if (result)
              {
                MySqlResponseType mySqlResponse;
                result = SaveListingTemplateVariationsPictures(out mySqlResponse, listingVariationPicturesDOs, eBayListingDO.ListingID, dbConnection, dbTransaction);
                myMethodResponse.MergeResponse(mySqlResponse);
              }

              // Commit or rollback runs only when a transaction object is present. Success decides
              // which one.
              if (dbTransaction != null)
              {
                if (result)
                  dbTransaction.Commit();
                else
                  dbTransaction.Rollback();
              }

            }
            catch (Exception ex)
            {
              // An exception inside the connection scope is recorded as an error message on the
              // response, not as an exception entry, and is then passed to HandleException.
              if (dbTransaction != null)
                dbTransaction.Rollback();

              myMethodResponse.AddErrorMessage(ex.Message);

              HandleException(ex);
            }
          }
        }


      }
      catch (Exception ex)
      {
        // Catches failures outside the inner try, such as from GetConnection or Open, which add
        // nothing to the response's messages.
        HandleException(ex);
      }
      finally
      {
        //recording the execution end timing
        myMethodResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
      }

      return myMethodResponse;
    }

    /// <summary>
    /// Save the given eBayListingDO. The save is strictly scoped on ListingTemplate only.
    /// </summary>        
    /// <param name="eBayListingDO"></param>
    /// <param name="productDO"></param>
    /// <param name="dbConnection"> If the dbConnection is null, a new connection object will be initialized.</param>
    /// <param name="dbTransaction"></param>
    /// <returns></returns>
    private bool SaveListingTemplate(eBayListingDOType eBayListingDO,
                                     ProductDOType productDO,
                                     DbConnection dbConnection = null,
                                     DbTransaction dbTransaction = null)
    {
      // Returns false if SaveChanges fails. On success, eBayListingDO.ListingID holds the saved
      // row's ListingTemplateID.
      bool result = true;


      #region Get Existing Template
      // The lookup compares ListingTemplateID with eBayListingDO.eBayItemID. A match updates that
      // row, and no match creates a new one.
      string selectStatement = "SELECT * FROM " + TableNamesEnum.ListingTemplates.ToString() + " WHERE ListingTemplateID = @p1";

      DbParameter[] dbParameters = GetDbParameters(1);
      dbParameters[0].Value = eBayListingDO.eBayItemID;

      DataTable table = ExecuteSelectSQL(selectStatement, dbParameters, dbConnection, dbTransaction, true);

      DataRow dataRow = null;
      // This flag decides three things: whether an existing row's current values are accepted as
      // the baseline before the field writes, whether the row is added to the table, and which key
      // column name goes to SaveChanges.
      bool? newRowInserted = false;
      //
      if (table == null || table.Rows.Count == 0)
      {
        // The new row stays detached until just before saving, so its state cannot be Modified
        // when the DateLastModified check runs.
        dataRow = table.NewRow();
        newRowInserted = true;
      }
      else
        dataRow = table.Rows[0];

      //record the current value of the dataRow
      if (newRowInserted == false)
        dataRow.AcceptChanges();

      //Update the dataRow
      SetFieldValue(dataRow, "Title", eBayListingDO.Title);
      SetFieldValue(dataRow, "Site", eBayListingDO.Site.ToString());
      SetFieldValue(dataRow, "PrimaryCategoryID", eBayListingDO.PrimaryCategoryId);
      SetFieldValue(dataRow, "SecondaryCategory_CategoryID", eBayListingDO.SecondaryCategory_CategoryID);
      // A "Chinese" listing type is stored as "Auction", a null type as an empty string, and any
      // other value unchanged.
      if (eBayListingDO.ListingType != null)
      {
        if (eBayListingDO.ListingType == ListingTypeCodeType.Chinese.ToString())
          SetFieldValue(dataRow, "ListingType", ListingTypeCodeType.Auction.ToString());
        else
          SetFieldValue(dataRow, "ListingType", eBayListingDO.ListingType);
      }
      else
        SetFieldValue(dataRow, "ListingType", string.Empty);
      SetFieldValue(dataRow, "ListingDuration", eBayListingDO.ListingDuration);
      SetFieldValue(dataRow, "Quantity", eBayListingDO.Quantity);
      SetFieldValue(dataRow, "Country", eBayListingDO.Country);
      SetFieldValue(dataRow, "Currency", eBayListingDO.Currency);
      SetFieldValue(dataRow, "StartPrice", eBayListingDO.StartPrice);
      SetFieldValue(dataRow, "BuyItNowPrice", eBayListingDO.BuyItNowPrice);
      SetFieldValue(dataRow, "ReservePrice", eBayListingDO.ReservePrice);
      SetFieldValue(dataRow, "BestOfferAutoAcceptPrice", eBayListingDO.BestOfferAutoAcceptPrice);
      SetFieldValue(dataRow, "MinimumBestOfferPrice", eBayListingDO.MinimumBestOfferPrice);
      SetFieldValue(dataRow, "BestOfferEnabled", eBayListingDO.BestOfferEnabled);
      SetFieldValue(dataRow, "PrivateListing", eBayListingDO.PrivateListing);
      SetFieldValue(dataRow, "Adult", eBayListingDO.Adult);
      SetFieldValue(dataRow, "BindingAuction", eBayListingDO.BindingAuction);
      SetFieldValue(dataRow, "CheckoutEnabled", eBayListingDO.CheckoutEnabled);
      SetFieldValue(dataRow, "ConditionDisplayName", eBayListingDO.ConditionDisplayName);
      SetFieldValue(dataRow, "ConditionID", eBayListingDO.ConditionID);
      SetFieldValue(dataRow, "HitCounter", eBayListingDO.HitCounter);
      SetFieldValue(dataRow, "ListingDesigner_LayoutID", eBayListingDO.ListingDesigner_LayoutID);
      SetFieldValue(dataRow, "ListingDesigner_ThemeID", eBayListingDO.ListingDesigner_ThemeID);
      SetFieldValue(dataRow, "PhotoDisplay", eBayListingDO.PhotoDisplay);
      SetFieldValue(dataRow, "PictureSource", eBayListingDO.PictureSource);
      SetFieldValue(dataRow, "Storefront_StoreCategory2ID", eBayListingDO.Storefront_StoreCategory2ID);
      SetFieldValue(dataRow, "Storefront_StoreCategoryID", eBayListingDO.Storefront_StoreCategoryID);
      SetFieldValue(dataRow, "PictureVariationSpecificName", eBayListingDO.PictureVariationSpecificName);
      SetFieldValue(dataRow, "BTItemID", eBayListingDO.BTListingID);
      SetFieldValue(dataRow, "eBayUserID", eBayListingDO.eBayUserID);
      SetFieldValue(dataRow, "ProductID", eBayListingDO.ProductID);
      SetFieldValue(dataRow, "CharityID", eBayListingDO.CharityID);
      SetFieldValue(dataRow, "DonationPercent", eBayListingDO.DonationPercent);
      SetFieldValue(dataRow, "PaymentProfileID", eBayListingDO.PaymentProfileID);
      SetFieldValue(dataRow, "ReturnProfileID", eBayListingDO.ReturnProfileID);
      SetFieldValue(dataRow, "ShippingProfileID", eBayListingDO.ShippingProfileID);
      // StorageLocationID is kept only when ShippingProfileID is positive. For example, with
      // ShippingProfileID 0 and StorageLocationID 7, the column is set to null.
      SetFieldValue(dataRow, "StorageLocationID", eBayListingDO.ShippingProfileID > 0 ? eBayListingDO.StorageLocationID : (long?)null);
      // Zero or negative consignor and consignor policy IDs are stored as null rather than as the
      // number.
      SetFieldValue(dataRow, "ConsignorID", eBayListingDO.ConsignorID > 0 ? eBayListingDO.ConsignorID : (long?)null);
      SetFieldValue(dataRow, "ConsignorPolicyID", eBayListingDO.ConsignorPolicyID > 0 ? eBayListingDO.ConsignorPolicyID : (long?)null);
      SetFieldValue(dataRow, "IsInventoryTrackingMethodSKU", eBayListingDO.IsInventoryTrackingMethodSKU);
      SetFieldValue(dataRow, "CrossBorderTrade", eBayListingDO.CrossBorderTrade);
      // An existing row is Modified here only if one of the field writes above changed it after
      // AcceptChanges. An unchanged existing row therefore keeps its old DateLastModified.
      if (dataRow.RowState == DataRowState.Modified)
        SetFieldValue(dataRow, "DateLastModified", DateTime.UtcNow);
      SetFieldValue(dataRow, "SelectedValuesForEachVariationName", eBayListingDO.SelectedValuesForEachVariationName);
      SetFieldValue(dataRow, "GalleryType", eBayListingDO.GalleryType);
      SetFieldValue(dataRow, "VATDetails_BusinessSeller", eBayListingDO.VATDetails_BusinessSeller);
      SetFieldValue(dataRow, "VATDetails_RestrictedToBusiness", eBayListingDO.VATDetails_RestrictedToBusiness);
      SetFieldValue(dataRow, "VATDetails_VATID", eBayListingDO.VATDetails_VATID);
      SetFieldValue(dataRow, "VATDetails_VATPercent", eBayListingDO.VATDetails_VATPercent.HasValue ? eBayListingDO.VATDetails_VATPercent.Value : (decimal?)null);
      SetFieldValue(dataRow, "VATDetails_VATSite", eBayListingDO.VATDetails_VATSite);
      // UseTaxTable and the three WL profile IDs are written only when they have a value.
      // Otherwise an existing row keeps its stored values.
      if (eBayListingDO.UseTaxTable != null)
        SetFieldValue(dataRow, "UseTaxTable", eBayListingDO.UseTaxTable);
      SetFieldValue(dataRow, "ShippingPackage", eBayListingDO.ShippingPackage);
      SetFieldValue(dataRow, "ShippingIrregular", eBayListingDO.ShippingIrregular);

      if (eBayListingDO.WLPaymentProfileID.HasValue)
        SetFieldValue(dataRow, "WLPaymentProfileID", eBayListingDO.WLPaymentProfileID);
      if (eBayListingDO.WLReturnProfileID.HasValue)
        SetFieldValue(dataRow, "WLReturnProfileID", eBayListingDO.WLReturnProfileID);
      if (eBayListingDO.WLShippingProfileID.HasValue)
        SetFieldValue(dataRow, "WLShippingProfileID", eBayListingDO.WLShippingProfileID);

      //Add the column to the table if the row is new
      if (newRowInserted == true)
      {
        table.Rows.Add(dataRow);
        // For a new row, "ListingTemplateID" is passed as the key column, and the ID is read from
        // the row right after this save.
        result = SaveChanges(table, TableNamesEnum.ListingTemplates.ToString(), dbConnection, dbTransaction, "ListingTemplateID");
      }
      else
      {
        // An existing row already holds its ID, so no key column name is passed.
        result = SaveChanges(table, TableNamesEnum.ListingTemplates.ToString(), dbConnection, dbTransaction, "");
      }

      // On failure the method returns before reading the ID, so ListingID keeps its earlier value.
      if (result == false)
        return result;

      // The cast needs the column to hold a long after SaveChanges. A DBNull there throws.
      eBayListingDO.ListingID = (long)dataRow["ListingTemplateID"];
      #endregion

      return result;
    }

    /// <summary>
    /// Unlike the other wrappers, this one records no start time. In its finally block it saves the
    /// performance object through SavePerformanceData instead of storing an execution time.
    /// </summary>
    public bool SaveListingTemplateItemSpecifics(out MySqlResponseType mySqlResponse, List<eBayListingItemSpecificsDOType> eBayListingItemSpecificsDOs, long listingTemplateID, DbConnection dbConnection, DbTransaction dbTransaction)
    {
      mySqlResponse = new MySqlResponseType();

      // A null list returns true before the entity name and input count are set, and before the
      // try, so no performance data is saved.
      if (eBayListingItemSpecificsDOs == null) return true;

      mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.SaveListingTemplateItemSpecifics;
      mySqlResponse.PerformanceDataObject.AddInput("Number of Item Specifics", eBayListingItemSpecificsDOs.Count.ToString());

      try
      {
        return SaveListingTemplateItemSpecifics(eBayListingItemSpecificsDOs, listingTemplateID, dbConnection, dbTransaction);
      }
      catch (Exception ex)
      {
        HandleException(ex);
      }
      finally
      {
        // Runs after both a normal return and an exception, so performance data is saved on either
        // path once the list is not null.
        SavePerformanceData(mySqlResponse.PerformanceDataObject, null, null);
      }
      return false;
    }

    /// <summary>
    /// Save the given ItemSpecifics. The save is strictly scoped on ListingTemplate only.
    /// </summary>        
    /// <param name="listingTemplateItemSpecifics"></param>
    /// <param name="dbConnection"> If the dbConnection is null, a new connection object will be initialized.</param>
    /// <param name="dbTransaction"></param>
    /// <returns></returns>
    public bool SaveListingTemplateItemSpecifics(List<eBayListingItemSpecificsDOType> listingTemplateItemSpecifics, long listingTemplateID, DbConnection dbConnection, DbTransaction dbTransaction)
    {
      bool result = true;

      #region Get Existing Template Item Specifiecs
      // Loads every existing specific of the template, so incoming ones can be matched by Name and
      // Value and updated in place.
      string selectStatement = "SELECT * FROM " + TableNamesEnum.ListingTemplateItemSpecifics + " WHERE ListingTemplateID = @p1";

      DbParameter[] dbParameters = GetDbParameters(1);
      dbParameters[0].Value = listingTemplateID;

      DataTable table = ExecuteSelectSQL(selectStatement, dbParameters, dbConnection, dbTransaction, true);

      // The temporary marker column is set to false for every existing row matched below, and for
      // every new row. RemoveDeletedColumnFromTable runs on the table before SaveChanges.
      DataColumn deletedColumn = AddDeletedColumnToTable(table);

      // Each specific is looked up with a DataTable.Select filter on Name and Value, with single
      // quotes doubled for the filter syntax. For example, Men's becomes 'Men''s'. A null Name or
      // Value throws on Replace, which the wrapper turns into false. When several rows match, the
      // first is used.
      foreach (eBayListingItemSpecificsDOType listingTemplateItemSpecificsDO in listingTemplateItemSpecifics)
      {
        //Getting the datarow
        DataRow[] dataRows = table.Select(string.Format(@"Name = '{0}' AND Value = '{1}'", listingTemplateItemSpecificsDO.Name.Replace("'", "''"), listingTemplateItemSpecificsDO.Value.Replace("'", "''")));
        DataRow dataRow;
        bool newRowInserted = false;


        //
        if (dataRows.Length == 0)
        {
          dataRow = table.NewRow();
          newRowInserted = true;
        }
        else
          dataRow = dataRows[0];

        // The marker is set before AcceptChanges, so changing it does not by itself leave an
        // existing row Modified. Rows already Added are skipped by that accept: an input list
        // containing the same Name and Value twice matches the row added earlier in this loop, and
        // accepting it would drop the pending insert.
        dataRow[deletedColumn] = false;

        //record the current value of the dataRow
        if (newRowInserted == false && dataRow.RowState != DataRowState.Added)
          dataRow.AcceptChanges();

        //Update the dataRow        
        SetFieldValue(dataRow, "ListingTemplateID", listingTemplateID);
        // Name and Value form the match key, so on an existing row only Source and
        // IsUsedByVariations can change.
        SetFieldValue(dataRow, "Name", listingTemplateItemSpecificsDO.Name);
        SetFieldValue(dataRow, "Value", listingTemplateItemSpecificsDO.Value);
        SetFieldValue(dataRow, "Source", listingTemplateItemSpecificsDO.Source);
        // A null IsUsedByVariations is saved as false.
        SetFieldValue(dataRow, "IsUsedByVariations", listingTemplateItemSpecificsDO.IsUsedByVariations.HasValue ? listingTemplateItemSpecificsDO.IsUsedByVariations : false);

        if (newRowInserted == true)
          table.Rows.Add(dataRow);
      }

      // The marker column is removed before SaveChanges writes the table. Changing a specific's
      // Name or Value creates a new row and leaves the old row unmatched.
      RemoveDeletedColumnFromTable(table, deletedColumn);
      result = SaveChanges(table, TableNamesEnum.ListingTemplateItemSpecifics.ToString(), dbConnection, dbTransaction, "");
      #endregion

      return result;
    }
    #endregion

    #region Saving Listing Template Compatibility
    /// <summary>
    /// Same wrapper pattern: a null list returns true before the try, timing is stored in the
    /// finally block, and any exception goes to HandleException, after which false is returned.
    /// </summary>
    private bool SaveListingTemplateCompatibilities(out MySqlResponseType mySqlResponse, List<eBayListingCompatibilityDOType> eBayListingCompatibilityDOs, long listingTemplateID, DbConnection dbConnection, DbTransaction dbTransaction)
    {
      mySqlResponse = new MySqlResponseType();

      if (eBayListingCompatibilityDOs == null)
        return true;

      mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.SaveListingTemplateCompatibility;
      mySqlResponse.PerformanceDataObject.AddInput("Number of Listing Compatibilities", eBayListingCompatibilityDOs.Count.ToString());


      //recording the execution start timing
      DateTime startTime = DateTime.UtcNow;

      try
      {
        return SaveListingTemplateCompatibilities(eBayListingCompatibilityDOs, listingTemplateID, dbConnection, dbTransaction);
      }
      catch (Exception ex)
      {
        HandleException(ex);
      }
      finally
      {
        //recording the execution end timing
        mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
      }

      return false;
    }

    /// <summary>
    /// Reconciles compatibility rows by their CompatibilityNamesAndValues text alone.
    /// CompatibilityNotes is the only value that can change on a matched row.
    /// </summary>
    private bool SaveListingTemplateCompatibilities(List<eBayListingCompatibilityDOType> eBayListingCompatibilityDOs, long listingTemplateID, DbConnection dbConnection, DbTransaction dbTransaction)
    {
      bool result = true;

      #region Get Existing Template
      string selectStatement = "SELECT * FROM " + TableNamesEnum.ListingTemplateCompatibilities.ToString() + " WHERE ListingTemplateID = @p1";

      DbParameter[] dbParameters = GetDbParameters(1);
      dbParameters[0].Value = listingTemplateID;

      DataTable table = ExecuteSelectSQL(selectStatement, dbParameters, dbConnection, dbTransaction, true);

      DataColumn deletedColumn = AddDeletedColumnToTable(table);

      foreach (eBayListingCompatibilityDOType eBayListingCompatibilityDO in eBayListingCompatibilityDOs)
      {
        // Entries with null names and values are skipped before the marker is set, so they match
        // no existing row and add none.
        if (eBayListingCompatibilityDO.CompatibilityNamesAndValues == null)
          continue;

        //Getting the datarow
        DataRow[] dataRows = null;
        // Single quotes are doubled for the DataTable.Select filter. If the text matches several
        // rows, only the first is used.
        dataRows = table.Select(string.Format(@"CompatibilityNamesAndValues = '{0}'", eBayListingCompatibilityDO.CompatibilityNamesAndValues.Replace("'", "''")));
        DataRow dataRow = null;
        bool newRowInserted = false;


        //
        if (dataRows.Length == 0)
        {
          dataRow = table.NewRow();
          newRowInserted = true;
        }
        else
          dataRow = dataRows[0];

        // The marker is set before AcceptChanges for the same reason as with item specifics. Rows
        // added earlier in this loop are not accepted, so a duplicate entry updates that pending
        // insert and does not lose it.
        dataRow[deletedColumn] = false;

        //record the current value of the dataRow
        if (newRowInserted == false && dataRow.RowState != DataRowState.Added)
          dataRow.AcceptChanges();

        //Update the dataRow        
        SetFieldValue(dataRow, "ListingTemplateID", listingTemplateID);
        SetFieldValue(dataRow, "CompatibilityNamesAndValues", eBayListingCompatibilityDO.CompatibilityNamesAndValues);
        SetFieldValue(dataRow, "CompatibilityNotes", eBayListingCompatibilityDO.CompatibilityNotes);

        //Add the column to the table if the row is new
        if (newRowInserted == true)
          table.Rows.Add(dataRow);
      }

      RemoveDeletedColumnFromTable(table, deletedColumn);
      // No key column name is passed for this table, unlike the variations save, which passes
      // "VariationID".
      result = SaveChanges(table, TableNamesEnum.ListingTemplateCompatibilities.ToString(), dbConnection, dbTransaction, "");
      #endregion


      return result;
    }
    #endregion

    #region Saving Listing Template Variations
    /// <summary>
    /// Same wrapper pattern as the other child saves. Note the inner overload takes the template ID
    /// before the list.
    /// </summary>
    private bool SaveListingTemplateVariations(out MySqlResponseType mySqlResponse, List<eBayListingVariationDOType> eBayListingVariationDOs, long listingTemplateID, DbConnection dbConnection, DbTransaction dbTransaction)
    {
      mySqlResponse = new MySqlResponseType();

      if (eBayListingVariationDOs == null)
        return true;

      mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.SaveListingTemplateVariations;
      mySqlResponse.PerformanceDataObject.AddInput("Number of Listing Variations", eBayListingVariationDOs.Count.ToString());

      //recording the execution start timing
      DateTime startTime = DateTime.UtcNow;

      try
      {
        // A null list never reaches this call. An exception, such as a duplicate key in the
        // dictionary below, goes to HandleException, and the method then returns false.
        return SaveListingTemplateVariations(listingTemplateID, eBayListingVariationDOs, dbConnection, dbTransaction);
      }
      catch (Exception ex)
      {
        HandleException(ex);
      }
      finally
      {
        //recording the execution end timing
        mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
      }

      return false;
    }
    /// <summary>
    /// Matches variations on all ten stored fields at once. A variation that differs in any one of
    /// them, for example in Quantity, is saved as a new row, and the old row stays unmatched.
    /// </summary>
    internal bool SaveListingTemplateVariations(long listingTemplateID, List<eBayListingVariationDOType> eBayListingVariationDOs, DbConnection dbConnection, DbTransaction dbTransaction)
    {
      #region Get Existing Template
      string selectStatement = string.Format("SELECT * FROM {0} WHERE ListingTemplateID = @p1", TableNamesEnum.ListingTemplateVariations);
      DbParameter[] dbParameters = GetDbParameters(1);
      dbParameters[0].Value = listingTemplateID;
      DataTable table = ExecuteSelectSQL(selectStatement, dbParameters, dbConnection, dbTransaction, true);

      // Keys are the ten field values joined with a trailing "_" each, for example
      // "42_SKU1_9.99_3_Color:Red_5_3____" when EAN, ISBN and UPC are empty. Convert.ToString
      // gives "" for both DBNull and null, so empty values on both sides compare equal.
      Dictionary<String, DataRow> exisingVariations = new Dictionary<String, DataRow>();
      foreach (DataRow existing in table.Rows)
      {
        StringBuilder keyValue = new StringBuilder();
        keyValue.Append(Convert.ToString(existing["ListingTemplateID"])
          + "_");
        keyValue.Append(Convert.ToString(existing["SKU"])
          + "_");
        keyValue.Append(Convert.ToString(existing["StartPrice"])
          + "_");
        keyValue.Append(Convert.ToString(existing["Quantity"])
          + "_");
        keyValue.Append(Convert.ToString(existing["VariationSpecifics"])
          + "_");
        keyValue.Append(Convert.ToString(existing["UnitCost"])
          + "_");
        keyValue.Append(Convert.ToString(existing["UnitsAvailable"])
          + "_");
        keyValue.Append(Convert.ToString(existing["EAN"])
          + "_");
        keyValue.Append(Convert.ToString(existing["ISBN"])
          + "_");
        keyValue.Append(Convert.ToString(existing["UPC"])
          + "_");

        String key = keyValue.ToString();
        // Dictionary.Add throws if two stored rows produce the same key, which makes the wrapper
        // return false.
        exisingVariations.Add(key, existing);
      }

      // The marker column is added after the keys are built, so it plays no part in them.
      DataColumn deletedColumn = AddDeletedColumnToTable(table);

      foreach (eBayListingVariationDOType eBayListingVariationDO in eBayListingVariationDOs)
      {
        StringBuilder keyValue = new StringBuilder();
        keyValue.Append(Convert.ToString(listingTemplateID)
          + "_");
        keyValue.Append(Convert.ToString(eBayListingVariationDO.SKU)
          + "_");
        keyValue.Append(Convert.ToString(eBayListingVariationDO.StartPrice)
          + "_");
        keyValue.Append(Convert.ToString(eBayListingVariationDO.Quantity)
          + "_");
        keyValue.Append(Convert.ToString(eBayListingVariationDO.VariationSpecifics)
          + "_");
        keyValue.Append(Convert.ToString(eBayListingVariationDO.UnitCost)
          + "_");
        keyValue.Append(Convert.ToString(eBayListingVariationDO.UnitsAvailable)
          + "_");
        keyValue.Append(Convert.ToString(eBayListingVariationDO.EAN)
          + "_");
        keyValue.Append(Convert.ToString(eBayListingVariationDO.ISBN)
          + "_");
        keyValue.Append(Convert.ToString(eBayListingVariationDO.UPC)
          + "_");

        // The incoming key is built in the same field order and format as the stored ones.
        // Matching is by exact text, so a value whose string form differs, such as a decimal
        // written with a different number of places, does not match.
        String key = keyValue.ToString();

        //Getting the datarow
        DataRow dataRow = null;
        bool newRowInserted = false;

        //
        if (exisingVariations.ContainsKey(key))
        {
          // Matched rows always come from the database query, so accepting their changes below
          // never drops a pending insert.
          dataRow = exisingVariations[key];
        }
        else
        {
          // New rows are not added to the dictionary, so two identical incoming variations with no
          // stored match create two new rows.
          dataRow = table.NewRow();
          newRowInserted = true;
        }

        // Setting the marker before AcceptChanges keeps it from making a matched row Modified.
        dataRow[deletedColumn] = false;

        //record the current value of the dataRow
        if (newRowInserted == false)
          dataRow.AcceptChanges();

        //Update the dataRow
        SetFieldValue(dataRow, "ListingTemplateID", listingTemplateID);
        // Every matched field is part of the key, so rewriting them on a matched row assigns the
        // values it already holds.
        SetFieldValue(dataRow, "SKU", eBayListingVariationDO.SKU);
        SetFieldValue(dataRow, "StartPrice", eBayListingVariationDO.StartPrice);
        SetFieldValue(dataRow, "Quantity", eBayListingVariationDO.Quantity);
        SetFieldValue(dataRow, "VariationSpecifics", eBayListingVariationDO.VariationSpecifics);
        SetFieldValue(dataRow, "UnitCost", eBayListingVariationDO.UnitCost);
        SetFieldValue(dataRow, "UnitsAvailable", eBayListingVariationDO.UnitsAvailable);
        SetFieldValue(dataRow, "EAN", eBayListingVariationDO.EAN);
        SetFieldValue(dataRow, "ISBN", eBayListingVariationDO.ISBN);
        SetFieldValue(dataRow, "UPC", eBayListingVariationDO.UPC);

        //Add the column to the table if the row is new
        if (newRowInserted == true)
          table.Rows.Add(dataRow);
      }

      RemoveDeletedColumnFromTable(table, deletedColumn);
      // "VariationID" is passed as the key column name for this table. The bool result goes
      // straight back to the wrapper.
      return SaveChanges(table, TableNamesEnum.ListingTemplateVariations.ToString(), dbConnection, dbTransaction, "VariationID");
      #endregion
    }
    #endregion

    #region Saving Listing Template Variations Pictures
    /// <summary>
    /// Same wrapper pattern as the other child saves, used as the last step of the template save.
    /// </summary>
    private bool SaveListingTemplateVariationsPictures(out MySqlResponseType mySqlResponse, List<ListingVariationPicturesDOType> listingVariationPicturesDOs, long listingTemplateID,
      DbConnection dbConnection, DbTransaction dbTransaction)
    {
      mySqlResponse = new MySqlResponseType();

      // A null list returns true before the try, so no timing is stored and the template save
      // counts this step as successful.
      if (listingVariationPicturesDOs == null)
        return true;

      mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.SaveListingTemplateVariationPictures;
      mySqlResponse.PerformanceDataObject.AddInput("Number of Listing Variation Pictures", listingVariationPicturesDOs.Count.ToString());

      //recording the execution start timing
      DateTime startTime = DateTime.UtcNow;

      try
      {
        // Passes the list and template ID to the overload that does the save. Any exception goes
        // to HandleException, after which false is returned.
        return SaveListingTemplateVariationsPictures(listingVariationPicturesDOs, listingTemplateID, dbConnection, dbTransaction);
      }
      catch (Exception ex)
      {
        HandleException(ex);
      }
      finally
      {
        //recording the execution end timing
        mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
      }

      return false;
    }

    #endregion
  }
}

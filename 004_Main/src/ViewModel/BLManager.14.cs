using System;
using System.Data;

namespace Main.ViewModel
{
    public partial class BLManager : BaseViewModel
    {
        #region Descriptions read back from eBay

        /// <summary>
        /// The product's own description within a description read from eBay: the banners and
        /// version comment the program adds go, and when an ad template built the description
        /// (isAdTemplateUsed) only the part between its Description markers is kept.
        /// </summary>
        internal static string ExtractWLDescriptionFromeBayDescription(string eBayDescription, out bool isAdTemplateUsed)
        {
            isAdTemplateUsed = false;
            if (eBayDescription == null)
            {
                return null;
            }

            bool wasPoweredByRemoved;
            string description = RemovePoweredByBanners(eBayDescription, out wasPoweredByRemoved);
            string productDescription = ExtractDescriptionFromeBayDescriptionIfAdTemplateWasUsed(description);
            isAdTemplateUsed = productDescription != description;
            return productDescription;
        }

        /// <summary>
        /// The ID of the saved ad template named in the description's "&lt;!-- AdTemplate: name --&gt;"
        /// marker; null when there is no marker or no template of that name.
        /// </summary>
        internal static long? ExtractADTemplateID(string eBayDescription)
        {
            if (eBayDescription == null)
            {
                return null;
            }

            const string beginDescMarker = "<!-- AdTemplate: ";
            const string endDescMarker = " -->";
            int index = eBayDescription.IndexOf(beginDescMarker);
            if (index < 0)
            {
                return null;
            }
            int index2 = eBayDescription.IndexOf(endDescMarker, index);
            if (index2 < 0)
            {
                return null;
            }
            string adTemplateName = eBayDescription.Substring(index + beginDescMarker.Length,
                index2 - index - beginDescMarker.Length).Trim();

            DataTable dtTemplates = DbManager.GetAdTemplateByTitle(adTemplateName);
            if (dtTemplates == null || dtTemplates.Rows.Count == 0)
            {
                return null;
            }
            return Convert.ToInt64(dtTemplates.Rows[0]["TemplateID"]);
        }

        #endregion Descriptions read back from eBay
    }
}

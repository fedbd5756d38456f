using System;
using System.Data;
using System.IO;
using System.Net;

namespace NMJToolbox
{
    /// <summary>
    /// Lookups on the TV database's XML API.
    /// </summary>
    public static class TheTVDB
    {
        private const string sAPIServer = "http://www.thetvdb.com/api/";
        private const string sAPIKey = "YOUR_TVDB_API_KEY";

        /// <summary>
        /// Finds a series by its IMDB id or by name (the first match) and returns one DataSet with its
        /// "Series" row, its "Episode" rows (EpisodeNumber, SeasonNumber, EpisodeName) and its "Banner"
        /// rows (BannerPath, BannerType, BannerType2, Season, ThumbnailPath). When nothing matches the
        /// DataSet holds none of these tables. Network errors are not caught.
        /// </summary>
        public static DataSet TVDBSearch(bool blIMDBSearch, string sSearch, string sLanguage)
        {
            DataSet dsSeries;
            if (blIMDBSearch)
            {
                dsSeries = ReadXml(sAPIServer + "GetSeriesByRemoteID.php?imdbid=" + Uri.EscapeDataString(sSearch) + "&language=" + sLanguage);
            }
            else
            {
                dsSeries = ReadXml(sAPIServer + "GetSeries.php?seriesname=" + Uri.EscapeDataString(sSearch) + "&language=" + sLanguage);
            }
            if (!dsSeries.Tables.Contains("Series"))
            {
                return dsSeries;
            }
            string sSeriesID = dsSeries.Tables["Series"].Rows[0]["seriesid"].ToString();
            DataSet dsResult = ReadXml(sAPIServer + sAPIKey + "/series/" + sSeriesID + "/all/" + sLanguage + ".xml");
            dsResult.Merge(ReadXml(sAPIServer + sAPIKey + "/series/" + sSeriesID + "/banners.xml"));
            return dsResult;
        }

        private static DataSet ReadXml(string sURL)
        {
            DataSet dsReply = new DataSet("TVShow");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sURL);
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                dsReply.ReadXml(reader);
            }
            return dsReply;
        }
    }
}

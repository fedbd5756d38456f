using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Ini;

namespace NMJToolbox
{
    /// <summary>
    /// Settings and database helpers shared by the forms. The settings live in NMJToolbox.ini beside
    /// the exe; every database call opens its own connection on the media.db at sDBPath.
    /// </summary>
    public static class NMJCommon
    {
        private const string sSettingsSection = "Settings";
        private static IniFile iniSettings = new IniFile(Path.Combine(Application.StartupPath, "NMJToolbox.ini"));
        private static Hashtable htParams = new Hashtable();

        #region settings
        public static void LoadParam()
        {
            iniSettings = new IniFile(Path.Combine(Application.StartupPath, "NMJToolbox.ini"));
            htParams.Clear();
        }

        /// <summary>
        /// Returns the value changed in this session, else the saved one, else sDefault.
        /// </summary>
        public static string GetParam(string sName, string sDefault)
        {
            if (htParams.ContainsKey(sName))
            {
                return htParams[sName].ToString();
            }
            string sValue = iniSettings.IniReadValue(sSettingsSection, sName);
            if (sValue == "")
            {
                return sDefault;
            }
            return sValue;
        }

        public static void UpdateParam(string sName, string sValue)
        {
            htParams[sName] = sValue;
        }

        public static void SaveParam()
        {
            foreach (DictionaryEntry deParam in htParams)
            {
                iniSettings.IniWriteValue(sSettingsSection, deParam.Key.ToString(), deParam.Value.ToString());
            }
        }
        #endregion

        #region database
        public static DataTable GetTable(string SQL, string sDBPath, params SQLiteParameter[] parameters)
        {
            DataTable dtSQLTable = new DataTable();
            using (SQLiteConnection cnnSQLite = new SQLiteConnection("data source=" + sDBPath))
            using (SQLiteCommand cmdSQLite = new SQLiteCommand(SQL, cnnSQLite))
            using (SQLiteDataAdapter daSQLite = new SQLiteDataAdapter(cmdSQLite))
            {
                cmdSQLite.Parameters.AddRange(parameters);
                try
                {
                    daSQLite.Fill(dtSQLTable);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return dtSQLTable;
        }

        /// <summary>
        /// Returns the first column of the first row, or null when there is none or the query fails.
        /// </summary>
        public static object GetDBObject(string SQL, string sDBPath, params SQLiteParameter[] parameters)
        {
            object result = null;
            using (SQLiteConnection cnnSQLite = new SQLiteConnection("data source=" + sDBPath))
            using (SQLiteCommand cmdSQLite = new SQLiteCommand(SQL, cnnSQLite))
            {
                cmdSQLite.Parameters.AddRange(parameters);
                try
                {
                    cnnSQLite.Open();
                    result = cmdSQLite.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return result;
        }

        public static void ExecuteSQL(string SQL, string sDBPath, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection cnnSQLite = new SQLiteConnection("data source=" + sDBPath))
            using (SQLiteCommand cmdSQLite = new SQLiteCommand(SQL, cnnSQLite))
            {
                cmdSQLite.Parameters.AddRange(parameters);
                try
                {
                    cnnSQLite.Open();
                    cmdSQLite.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        #endregion

        #region text
        public static string MakeSafe(string sText)
        {
            sText = sText.Replace("\"", "&quot;");
            sText = sText.Replace("'", "&apos;");
            sText = sText.Replace("<", "&lt;");
            sText = sText.Replace(">", "&gt;");
            sText = sText.Replace(" & ", " &amp; ");
            return sText;
        }

        /// <summary>
        /// Strips a leading "The ", "A " or "An " (any case) for the search title, so "The Matrix"
        /// becomes "Matrix".
        /// </summary>
        public static string ProcessArticle(string sTitle)
        {
            foreach (string sArticle in new string[] { "THE ", "A ", "AN " })
            {
                if (sTitle.ToUpper().StartsWith(sArticle))
                {
                    return sTitle.Substring(sArticle.Length);
                }
            }
            return sTitle;
        }

        /// <summary>
        /// Makes text literal inside a DataTable.Select LIKE pattern: the wildcards and brackets are
        /// wrapped in brackets, so "a[1]*" becomes "a[[]1[]][*]".
        /// </summary>
        public static string EscapeBrackets(string sText)
        {
            StringBuilder sbEscaped = new StringBuilder();
            foreach (char cText in sText)
            {
                if (cText == '[' || cText == ']' || cText == '*' || cText == '%')
                {
                    sbEscaped.Append('[').Append(cText).Append(']');
                }
                else
                {
                    sbEscaped.Append(cText);
                }
            }
            return sbEscaped.ToString();
        }
        #endregion

        #region title index
        /// <summary>
        /// Files a show under the first letter of its title in VIDEO_GROUP ("#" for anything else),
        /// replacing the show's earlier entry. "**INDEX_ALL**" as the title clears the index and files
        /// every SHOW row by its search title.
        /// </summary>
        public static void IndexTitle(string sShowID, string sTitle, string sRating, string sShowType, string sDBPath)
        {
            if (sTitle == "**INDEX_ALL**")
            {
                ExecuteSQL("DELETE FROM VIDEO_GROUP", sDBPath);
                foreach (DataRow drShow in GetTable("SELECT SHOW_ID, SEARCH_TITLE, PARENTAL_RATING, SHOW_TYPE FROM SHOW", sDBPath).Rows)
                {
                    IndexTitle(drShow["SHOW_ID"].ToString(), drShow["SEARCH_TITLE"].ToString(), drShow["PARENTAL_RATING"].ToString(), drShow["SHOW_TYPE"].ToString(), sDBPath);
                }
                return;
            }
            ExecuteSQL("DELETE FROM VIDEO_GROUP WHERE SHOW_ID=@ShowID", sDBPath, new SQLiteParameter("@ShowID", sShowID));
            ExecuteSQL("INSERT INTO VIDEO_GROUP (SHOW_ID, GROUP_NAME, PARENTAL_RATING, SHOW_TYPE) VALUES (@ShowID, @GroupName, @Rating, @ShowType)", sDBPath,
                new SQLiteParameter("@ShowID", sShowID), new SQLiteParameter("@GroupName", IndexLetter(sTitle)),
                new SQLiteParameter("@Rating", sRating), new SQLiteParameter("@ShowType", sShowType));
        }

        /// <summary>
        /// The music counterpart of IndexTitle: files an album in MUSIC_GROUP, or with "**INDEX_ALL**"
        /// rebuilds the index for every MUSIC_ALBUM row.
        /// </summary>
        public static void IndexMusic(string sAlbumID, string sTitle, string sDBPath)
        {
            if (sTitle == "**INDEX_ALL**")
            {
                ExecuteSQL("DELETE FROM MUSIC_GROUP", sDBPath);
                foreach (DataRow drAlbum in GetTable("SELECT MUSIC_ALBUM_ID, SEARCH_TITLE FROM MUSIC_ALBUM", sDBPath).Rows)
                {
                    IndexMusic(drAlbum["MUSIC_ALBUM_ID"].ToString(), drAlbum["SEARCH_TITLE"].ToString(), sDBPath);
                }
                return;
            }
            ExecuteSQL("DELETE FROM MUSIC_GROUP WHERE MUSIC_ALBUM_ID=@AlbumID", sDBPath, new SQLiteParameter("@AlbumID", sAlbumID));
            ExecuteSQL("INSERT INTO MUSIC_GROUP (MUSIC_ALBUM_ID, GROUP_NAME) VALUES (@AlbumID, @GroupName)", sDBPath,
                new SQLiteParameter("@AlbumID", sAlbumID), new SQLiteParameter("@GroupName", IndexLetter(sTitle)));
        }

        private static string IndexLetter(string sTitle)
        {
            string sLetter = sTitle.Trim().ToUpper();
            if (sLetter != "" && sLetter[0] >= 'A' && sLetter[0] <= 'Z')
            {
                return sLetter.Substring(0, 1);
            }
            return "#";
        }
        #endregion

        #region cast, genres and images
        /// <summary>
        /// Files the cast that the movie database gives for the movie (its numeric id) under the show
        /// and each of its videos: one VIDEO_PERSON row per name, and per person one VIDEO_ATTR row for
        /// the show and one for each video, with the job upper-cased as TYPE ("ACTOR", "DIRECTOR") and
        /// the character as VALUE. An empty movie id adds nothing.
        /// </summary>
        public static void AddCast(string sMovieID, string sShowID, ArrayList alVideoIDs, string sDBPath)
        {
            if (sMovieID == "")
            {
                return;
            }
            DataSet dsMovie = new DataSet();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://api.themoviedb.org/2.1/Movie.getInfo/" + GetParam("Language", "en") + "/xml/YOUR_TMDB_API_KEY/" + sMovieID);
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                dsMovie.ReadXml(reader);
            }
            if (!dsMovie.Tables.Contains("person"))
            {
                return;
            }
            const string sInsert = "INSERT INTO VIDEO_ATTR (VIDEO_ID, SHOW_ID, TYPE, VALUE, VIDEO_PERSON_ID) VALUES (@VideoID, @ShowID, @Type, @Value, @PersonID)";
            foreach (DataRow drPerson in dsMovie.Tables["person"].Rows)
            {
                string sName = drPerson["name"].ToString();
                ExecuteSQL("INSERT INTO VIDEO_PERSON (NAME) SELECT @Name WHERE NOT EXISTS (SELECT 1 FROM VIDEO_PERSON WHERE NAME=@Name)", sDBPath, new SQLiteParameter("@Name", sName));
                object oPersonID = GetDBObject("SELECT VIDEO_PERSON_ID FROM VIDEO_PERSON WHERE NAME=@Name", sDBPath, new SQLiteParameter("@Name", sName));
                ArrayList alOwners = new ArrayList { DBNull.Value };
                alOwners.AddRange(alVideoIDs);
                foreach (object oVideoID in alOwners)
                {
                    ExecuteSQL(sInsert, sDBPath, new SQLiteParameter("@VideoID", oVideoID), new SQLiteParameter("@ShowID", sShowID),
                        new SQLiteParameter("@Type", drPerson["job"].ToString().ToUpper()), new SQLiteParameter("@Value", drPerson["character"].ToString()),
                        new SQLiteParameter("@PersonID", oPersonID));
                }
            }
        }

        /// <summary>
        /// Removes the cast rows AddCast wrote for one video of the show.
        /// </summary>
        public static void DeleteCast(string sShowID, string sVideoID, string sDBPath)
        {
            ExecuteSQL("DELETE FROM VIDEO_ATTR WHERE SHOW_ID=@ShowID AND VIDEO_ID=@VideoID AND VIDEO_PERSON_ID IS NOT NULL", sDBPath,
                new SQLiteParameter("@ShowID", sShowID), new SQLiteParameter("@VideoID", sVideoID));
        }

        /// <summary>
        /// Gives the show the genre in VIDEO_GENRE, once. "No Genre" is the main window's filter for
        /// shows without a VIDEO_GENRE row, so it writes nothing. VIDEO_GENRE keeps no show type.
        /// </summary>
        public static void AddGenre(string sGenre, string sShowID, string sShowType, string sDBPath)
        {
            ExecuteSQL("INSERT INTO VIDEO_GENRE (VIDEO_SHOW_ID, GENRE) SELECT @ShowID, @Genre WHERE @Genre <> 'No Genre' AND NOT EXISTS " +
                "(SELECT 1 FROM VIDEO_GENRE WHERE VIDEO_SHOW_ID=@ShowID AND GENRE=@Genre)", sDBPath,
                new SQLiteParameter("@ShowID", sShowID), new SQLiteParameter("@Genre", sGenre));
        }

        /// <summary>
        /// The image at the address, or null when it cannot be fetched or read as an image.
        /// </summary>
        public static Image DownloadImage(string sURL)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sURL);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    // GDI+ reads from the stream for the image's whole life, so it gets a copy it keeps.
                    MemoryStream msImage = new MemoryStream();
                    stream.CopyTo(msImage);
                    return Image.FromStream(msImage);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}

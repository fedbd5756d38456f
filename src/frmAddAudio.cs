using System;
using System.Collections;
using System.Windows.Forms;

namespace NMJToolbox
{
    // Declared with the members frmMain uses; the dialog itself is written by its own issue.
    public class frmAddAudio : Form
    {
        public string sMediaPath;
        public string sDBPath;
        public string sDBConnString;
        public string sMode;
        public string sTitle;
        public string sAlbumID = "";
        public string sAlbumArtist;
        public string sGenre;
        public DateTime dtReleaseDate;
        public ArrayList alArtist = new ArrayList();
        public ArrayList alArtistID = new ArrayList();
        public ArrayList alInDB = new ArrayList();
        public ArrayList alTrackList = new ArrayList();
        public ArrayList alFileList = new ArrayList();

        public void AddGenre(string Genre)
        {
        }
    }
}

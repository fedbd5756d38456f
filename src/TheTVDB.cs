using System;
using System.Data;

namespace NMJToolbox
{
    // Declared with the member its callers use; the lookup itself is written by its own issue.
    public static class TheTVDB
    {
        public static DataSet TVDBSearch(bool blIMDBSearch, string sSearch, string sLanguage)
        {
            throw new NotImplementedException();
        }
    }
}

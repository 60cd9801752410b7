/*
 * Builds a GCrsConnector from the gin_crs_url, gin_crs_user and gin_crs_pass database parameters
 * and forwards the caller's lookup fields to its CtiPodleUdajuROB. It adds three values of its
 * own: the gin_crs_role parameter, the Oc of the Ginsref record for the session's IxsRef, and the
 * local IP address.
 */
using System;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Tools.CRS;
using Telvovio.Gin.Client;

namespace Telvovio.Esu.Client
{
    public class GEsuCrsConnector : GAppLogicClient
    {
        public GEsuCrsConnector(GUserProcess userProcess)
            : base(userProcess)
        {
        }

        /// <summary>
        /// Returns null, not an empty array, when gin_crs_url is blank after trimming; otherwise it
        /// returns whatever the connector's lookup returns.
        /// </summary>
        public Subjekt[] CtiPodleUdajuROB(
                                   GString jmeno,
                                   GString prijmeni,
                                   GString kodAdresnihoMista,
                                   GDate datNarozeni,
                                   GString idDs,
                                   GString duvodOvereni
                                   )
        {
            // Each parameter falls back to an empty string and is trimmed, so a whitespace-only
            // URL is treated the same as a missing one.
            string url = UserProcess.Configuration.GetDatabaseParameter("gin_crs_url", "").Trim();
            string username = UserProcess.Configuration.GetDatabaseParameter("gin_crs_user", "").Trim();
            string password = UserProcess.Configuration.GetDatabaseParameter("gin_crs_pass", "").Trim();

            // The Ginsref record is read before the URL check, so this lookup happens even when no
            // connector call follows.
            GGinsref ginsref = new GGinsref(this.UserProcess);
            ginsref.ReadGinsrefDetail(this.UserProcess.SessionInfo.IxsRef);
            GString oc = ginsref.Oc;

            if (url != "")
            {
                GCrsConnector crsConnector = new GCrsConnector(url, username, password);

                GString role = UserProcess.Configuration.GetDatabaseParameter("gin_crs_role", "").Trim();

                GString ipAdresa = GCommon.GetLocalIPAddress();

                // The two arguments between idDs and role are sent as GString.Null, and the
                // argument order must match the connector's signature exactly.
                return crsConnector.CtiPodleUdajuROB(jmeno, prijmeni, kodAdresnihoMista, datNarozeni, idDs, GString.Null, GString.Null, role, oc, ipAdresa, duvodOvereni);
            }

            return null;
        }

    }
}

/*
 * Stores a record of an ico, data-box id, GInt32 adresniMisto code and name through an IGGinvids
 * implementation. SaveOwner and SaveOwner2 prepare that record from two owner-info types. Each one
 * turns the owner's address into equality filters on GSzrsadr columns and accepts an
 * adresni_misto_kod only when the lookup returns exactly one row. Each then calls Uloz with the
 * firm name, or else with the last name and a given name. Every exception inside either method is
 * swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Support.DataMessage;
using Telvovio.ControlsLogic.Interface;
using Telvovio.ControlsLogic.Client;
using Telvovio.Ids2.Interface.v3xsd;
using Telvovio.SzrRuian.Interface;
using Telvovio.SzrRuian.Client;

namespace Telvovio.Esu.Client
{
    public class GGinvids : GAppLogicClient 
    {
        /// <summary>
        /// Set in the constructor and used by Uloz, which is the only path by which either
        /// SaveOwner method writes anything.
        /// </summary>
        private Telvovio.Esu.Interface.IGGinvids m_oAppLogic;

        public GGinvids(GUserProcess userProcess)
            : base(userProcess)
        {
            m_oAppLogic = (Telvovio.Esu.Interface.IGGinvids)this.UserProcess.CreateObject(typeof(Telvovio.Esu.Interface.IGGinvids));
        }

        public void Uloz(GString ico,
                         GString idDs,
                         GInt32 adresniMisto,
                         GString nazev)
        {
            m_oAppLogic.Uloz(ico,
                             idDs,
                             adresniMisto,
                             nazev);
        }

        /// <summary>
        /// Any exception, including one thrown by Uloz, is caught and discarded, so the caller
        /// cannot tell whether anything was saved.
        /// </summary>
        public void SaveOwner(tDbOwnerInfo owner)
        {
            try
            {
                GSzrsadr oGS = new GSzrsadr(UserProcess);
                // The city is added as a filter only if GReaderSzrsobe finds at least one row
                // whose Cis equals adCity.
                bool bCity = false;
                GString mesto = new GString(owner.adCity);
                GReaderSzrsobe readerSzrsobe = new GReaderSzrsobe(UserProcess);
                System.Collections.Generic.List<GFilter<FilterSzrsobe>> lSzrsobeFil = new System.Collections.Generic.List<GFilter<FilterSzrsobe>>();
                lSzrsobeFil.Add(new GFilter<FilterSzrsobe>(FilterSzrsobe.Cis, OperatorEnum.Equal, mesto));
                if (readerSzrsobe.ReadData(lSzrsobeFil.ToArray()).Count > 0)
                {
                    bCity = true;
                }

                //naplneni filtru
                System.Collections.Generic.List<GFilter<ColSzrsadr>> lsFil = new System.Collections.Generic.List<GFilter<ColSzrsadr>>();
                // "0" marks a missing postcode; spaces are removed, so "110 00" becomes "11000". A
                // non-null empty postcode becomes "" and, because it is not "0", is still added as
                // a filter.
                string psc = "0";
                if (owner.adZipCode != null)
                {
                    psc = owner.adZipCode.ToString().Replace(" ", "");
                }

                if (owner.adStreet != null && owner.adStreet.ToString() != "")
                {
                    lsFil.Add(new GFilter<ColSzrsadr>(ColSzrsadr.nazev_ulice, OperatorEnum.Equal, new GString(owner.adStreet.ToString())));
                }
                if (bCity)
                {
                    lsFil.Add(new GFilter<ColSzrsadr>(ColSzrsadr.nazev_obce, OperatorEnum.Equal, new GString(mesto)));
                }
                if (owner.adNumberInStreet != null && owner.adNumberInStreet.ToString() != "")
                {
                    lsFil.Add(new GFilter<ColSzrsadr>(ColSzrsadr.cis_do, OperatorEnum.Equal, new GString(owner.adNumberInStreet.ToString())));
                }

                if (owner.adNumberInMunicipality != null && owner.adNumberInMunicipality.ToString() != "")
                {
                    lsFil.Add(new GFilter<ColSzrsadr>(ColSzrsadr.dom, OperatorEnum.Equal, new GString(owner.adNumberInMunicipality.ToString())));
                }

                if (psc != "0")
                {
                    lsFil.Add(new GFilter<ColSzrsadr>(ColSzrsadr.psc, OperatorEnum.Equal, new GString(psc)));
                }

                //vysledek
                GInt32 iKodAm = new GInt32();
                // The address search runs only when at least four of the five filters were added.
                // For example, street, city, street number and house number without a postcode
                // give 4 filters and a search, while street, city and postcode give 3 and no
                // search.
                if (lsFil.Count > 3)
                {

                    GSzrsadrDsDataSet oSeznam = new GSzrsadrDsDataSet();
                    oSeznam = oGS.SeznamAdres(GInt32.Null, lsFil.ToArray());
                    // Zero matches or several matches both leave iKodAm at its default GInt32
                    // value, so an ambiguous address is treated the same as one that was not
                    // found.
                    if (oSeznam.Seznam.Rows.Count == 1)
                    {
                        iKodAm = GInt32.Parse(oSeznam.Seznam.Rows[0].adresni_misto_kod); 
                    }                    
                }

                // String concatenation treats a null part as empty, so missing name parts give a
                // result such as " " instead of an exception.
                string name = owner.pnLastName + " " + owner.pnFirstName;
                // A non-empty firmName always takes precedence over the person name.
                if (owner.firmName != null && owner.firmName != "")
                {
                    Uloz(owner.ic, owner.dbID, iKodAm, owner.firmName);
                }
                else
                {
                    Uloz(owner.ic, owner.dbID, iKodAm, name);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same flow as SaveOwner for the extended owner type; the only difference is that the name
        /// uses pnGivenNames instead of pnFirstName. A change to one method's filter rules is not
        /// carried over to the other.
        /// </summary>
        public void SaveOwner2(tDbOwnerInfoExt2 owner)
        {
            try
            {
                GSzrsadr oGS = new GSzrsadr(UserProcess);
                bool bCity = false;
                GString mesto = new GString(owner.adCity);
                GReaderSzrsobe readerSzrsobe = new GReaderSzrsobe(UserProcess);
                System.Collections.Generic.List<GFilter<FilterSzrsobe>> lSzrsobeFil = new System.Collections.Generic.List<GFilter<FilterSzrsobe>>();
                lSzrsobeFil.Add(new GFilter<FilterSzrsobe>(FilterSzrsobe.Cis, OperatorEnum.Equal, mesto));
                // As in SaveOwner, the city filter depends on finding a matching Szrsobe row by
                // Cis.
                if (readerSzrsobe.ReadData(lSzrsobeFil.ToArray()).Count > 0)
                {
                    bCity = true;
                }
                //naplneni filtru
                System.Collections.Generic.List<GFilter<ColSzrsadr>> lsFil = new System.Collections.Generic.List<GFilter<ColSzrsadr>>();
                string psc = "0";
                if (owner.adZipCode != null)
                {
                    psc = owner.adZipCode.ToString().Replace(" ", "");
                }

                if (owner.adStreet != null && owner.adStreet.ToString() != "")
                {
                    lsFil.Add(new GFilter<ColSzrsadr>(ColSzrsadr.nazev_ulice, OperatorEnum.Equal, new GString(owner.adStreet.ToString())));
                }
                if (bCity)
                {
                    lsFil.Add(new GFilter<ColSzrsadr>(ColSzrsadr.nazev_obce, OperatorEnum.Equal, new GString(mesto)));
                }
                if (owner.adNumberInStreet != null && owner.adNumberInStreet.ToString() != "")
                {
                    lsFil.Add(new GFilter<ColSzrsadr>(ColSzrsadr.cis_do, OperatorEnum.Equal, new GString(owner.adNumberInStreet.ToString())));
                }

                if (owner.adNumberInMunicipality != null && owner.adNumberInMunicipality.ToString() != "")
                {
                    lsFil.Add(new GFilter<ColSzrsadr>(ColSzrsadr.dom, OperatorEnum.Equal, new GString(owner.adNumberInMunicipality.ToString())));
                }

                if (psc != "0")
                {
                    lsFil.Add(new GFilter<ColSzrsadr>(ColSzrsadr.psc, OperatorEnum.Equal, new GString(psc)));
                }

                //vysledek
                GInt32 iKodAm = new GInt32();
                // The threshold of more than three filters and the exactly-one-row rule below must
                // stay in step with SaveOwner, or the two methods will resolve the same address
                // differently.
                if (lsFil.Count > 3)
                {
                    GSzrsadrDsDataSet oSeznam = new GSzrsadrDsDataSet();
                    oSeznam = oGS.SeznamAdres(GInt32.Null, lsFil.ToArray());
                    if (oSeznam.Seznam.Rows.Count == 1)
                    {
                        iKodAm = GInt32.Parse(oSeznam.Seznam.Rows[0].adresni_misto_kod); 
                    }
                }

                // pnGivenNames may hold more than one name; it is joined after the last name
                // without any change.
                string name = owner.pnLastName + " " + owner.pnGivenNames;
                if (owner.firmName != null && owner.firmName != "")
                {
                    Uloz(owner.ic, owner.dbID, iKodAm, owner.firmName);
                }
                else
                {
                    Uloz(owner.ic, owner.dbID, iKodAm, name);
                }

            }
            catch
            {
            }
        }
    }
}

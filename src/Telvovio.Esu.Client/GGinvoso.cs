/*
 * Wraps a server-side IGGinvoso proxy that the constructor creates. ExistujeVztah, Seznam and Uloz
 * each forward their arguments and return whatever the server returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.Esu.Interface;

namespace Telvovio.Esu.Client
{
    public class GGinvoso : GAppLogicClient
    {
        private IGGinvoso m_oAppLogic;

        public GGinvoso(GUserProcess userProcess) : base(userProcess)
        {
            m_oAppLogic = (IGGinvoso)UserProcess.CreateObject(typeof(IGGinvoso));
        }

        public bool ExistujeVztah(GString ixsEsu1, GString ixsEsu2, GInt16 typVztahu)
        {
            return m_oAppLogic.ExistujeVztah(ixsEsu1, ixsEsu2, typVztahu);
        }

        public GGinvosoDataSet.SeznamDataTable Seznam(GString ixsEsu1, params GFilter<FilterGinvoso>[] filters)
        {
            // ixsEsu1 comes before the params filters, so Seznam must be given it even when no
            // filter is passed.
            return this.m_oAppLogic.Seznam(ixsEsu1, filters);
        }

        public void Uloz(GGinvosoDataSet.SeznamRow row)
        {
            this.m_oAppLogic.Uloz(row);
        }
    }
}

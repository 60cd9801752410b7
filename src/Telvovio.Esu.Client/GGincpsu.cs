/*
 * Thin client that creates a server-side IGGincpsu proxy in its constructor. Seznam passes its
 * filters to the proxy and returns the server's table unchanged.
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
    public class GGincpsu : GAppLogicClient
    {
        private IGGincpsu m_oAppLogic;
        public GGincpsu(GUserProcess userProcess) : base(userProcess)
        {
            // The cast assumes that CreateObject returns an IGGincpsu.
            m_oAppLogic = (IGGincpsu)UserProcess.CreateObject(typeof(IGGincpsu));
        }

        public GGincpsuDataSet.SeznamDataTable Seznam(params GFilter<FilterGincpsu>[] filters)
        {
            return m_oAppLogic.Seznam(filters);
        }
    }
}

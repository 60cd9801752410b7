/*
 * Thin client over a server-side IGEkosduc proxy. The constructor creates the proxy, and Seznam
 * passes its filters through and returns the server's table.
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
    public class GEkosduc : GAppLogicClient
    {
        private IGEkosduc m_oAppLogic;

        public GEkosduc(GUserProcess userProcess) : base(userProcess)
        {
            // The proxy is created once for each instance. GEkosuci.KontrolaRegistruPlatcuDph
            // builds a new GEkosduc for every check.
            m_oAppLogic = (IGEkosduc)UserProcess.CreateObject(typeof(IGEkosduc));
        }

        /// <summary>
        ///Načte registr plátců DPH 
        /// </summary>
        public GEkosducDataSet.SeznamDataTable Seznam(params GFilter<FilterEkosduc>[] filters)
        {
            return m_oAppLogic.Seznam(filters);
        }
    }
}

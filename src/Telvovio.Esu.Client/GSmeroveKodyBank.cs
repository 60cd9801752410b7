/*
 * Gives the client access to the list of bank routing codes: the constructor gets an
 * IGSmeroveKodyBank implementation from the user process, and VratSmeroveKody passes its argument
 * to that object and returns its table unchanged.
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
    /// <summary> 
    /// Aplikacni logika nad tabulkou Smerove kody bank 
    /// </summary> 
    public class GSmeroveKodyBank : GAppLogicClient
    {
        private IGSmeroveKodyBank m_oAppLogic;
        public GSmeroveKodyBank(GUserProcess userProcess) : base(userProcess)
        {
            // The explicit cast makes construction throw InvalidCastException if the returned
            // object does not implement IGSmeroveKodyBank, so the problem shows up here rather
            // than on the first query.
            m_oAppLogic = (IGSmeroveKodyBank)userProcess.CreateObject(typeof(IGSmeroveKodyBank));
        }



        public System.Data.DataTable VratSmeroveKody(bool pobocky)
        {
            return m_oAppLogic.VratSmeroveKody(pobocky);
        }
    }
}

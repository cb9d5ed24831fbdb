// Stand-in for the OpenSim script engine: the base class of a script that XEngine compiles.
using System;
using System.Threading;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;

namespace OpenSim.Region.ScriptEngine.XEngine.ScriptBase
{
    public class XEngineScriptBase : ScriptBaseClass
    {
        private readonly WaitHandle m_coopSleepHandle;

        public XEngineScriptBase(WaitHandle coopSleepHandle)
        {
            m_coopSleepHandle = coopSleepHandle;
        }

        /// <summary>
        /// Once the engine has signalled the handle, stops the event here, before any more work.
        /// </summary>
        public void opensim_reserved_CheckForCoopTermination()
        {
            if (m_coopSleepHandle.WaitOne(0))
                throw new ScriptCoopStopException();
        }
    }

    public class ScriptCoopStopException : Exception
    {
    }
}

// Stand-in for the OpenSim script engine: the LSL functions that the script calls, acting on the
// object it is in and on that object's region.
using System;
using System.Collections.Generic;
using System.Reflection;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using OpenSim.Region.ScriptEngine.XEngine.ScriptBase;

namespace OpenSim.Region.ScriptEngine.Shared.ScriptBase
{
    public class ScriptBaseClass
    {
        public const int PRIM_COLOR = 18;
        public const int ALL_SIDES = -1;

        /// <summary>
        /// The object the script is in, set when the script is put in it.
        /// </summary>
        public SceneObject Host;

        public readonly List<Listen> Listens = new List<Listen>();

        /// <summary>
        /// Raises an event in the script's only state: default_event_ followed by the event's name.
        /// An event that the engine stops ends there.
        /// </summary>
        public void PostEvent(string name, params object[] args)
        {
            try
            {
                GetType().GetMethod("default_event_" + name)?.Invoke(this, args);
            }
            catch (TargetInvocationException e) when (e.InnerException is ScriptCoopStopException)
            {
            }
        }

        public LSL_Types.LSLInteger llListen(int channel, string name, string ID, string msg)
        {
            Listens.Add(new Listen(channel, name, ID, msg));
            return new LSL_Types.LSLInteger(Listens.Count);
        }

        public LSL_Types.LSLString llGetOwner()
        {
            return new LSL_Types.LSLString(Host.OwnerKey);
        }

        /// <summary>
        /// An object's key gives its owner's key; an avatar's key, or one that is not found, comes back unchanged.
        /// </summary>
        public LSL_Types.LSLString llGetOwnerKey(string id)
        {
            return new LSL_Types.LSLString(Host.Region.Objects.TryGetValue(id, out SceneObject o) ? o.OwnerKey : id);
        }

        /// <summary>
        /// Takes PRIM_COLOR rules alone: face or ALL_SIDES, colour, alpha. A link or face that the object
        /// does not have is left alone.
        /// </summary>
        public void llSetLinkPrimitiveParamsFast(int linknumber, LSL_Types.list rules)
        {
            object[] r = rules.Data;
            for (int i = 0; i < r.Length; i += 4)
            {
                if (Number(r[i]) != PRIM_COLOR)
                    throw new NotSupportedException("This stand-in sets PRIM_COLOR alone.");
                if (!Host.Links.TryGetValue(linknumber, out Face[] faces))
                    continue;
                int face = (int)Number(r[i + 1]);
                for (int f = 0; f < faces.Length; f++)
                {
                    if (face == ALL_SIDES || face == f)
                    {
                        faces[f].Color = (LSL_Types.Vector3)r[i + 2];
                        faces[f].Alpha = Number(r[i + 3]);
                    }
                }
            }
        }

        private static double Number(object o)
        {
            return o is LSL_Types.LSLInteger i ? i : Convert.ToDouble(o);
        }
    }
}

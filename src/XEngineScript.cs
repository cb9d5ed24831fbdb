/*
 * Listens on one fixed negative chat channel and switches parts of the linked object between shown
 * and hidden according to the command text it hears. State entry opens the listener, and each
 * heard message passes through the listen handler. There, an ownership check gates a chain of
 * exact string comparisons, and at most one branch runs. Each branch calls
 * llSetLinkPrimitiveParamsFast with PRIM_COLOR (18) rules that set a white colour and an alpha of
 * 0 (hidden) or 1 (opaque) on chosen links and faces. No state is kept between messages, so every
 * command writes the full visibility it needs for the links it touches.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;

namespace SecondLife
{
    /// <summary>
    /// Script class run by the XEngine script engine; the default_event_* methods are the handlers
    /// of the script's default state.
    /// </summary>
    public class XEngineScript : OpenSim.Region.ScriptEngine.XEngine.ScriptBase.XEngineScriptBase
    {
        /// <summary>
        /// The wait handle is only passed through to the base class; this class keeps no fields of
        /// its own.
        /// </summary>
        public XEngineScript(System.Threading.WaitHandle coopSleepHandle) : base(coopSleepHandle)
        {
        }

        /// <summary>
        /// Runs when the default state is entered, and sets up the only listener the script uses.
        /// </summary>
        public void default_event_state_entry()
        {
            // Called at the start of every handler here, before any other work.
            opensim_reserved_CheckForCoopTermination();
            // The listener is opened once and never removed, so commands on channel -37641 are
            // heard for as long as the script stays in this state.
            llListen(-37641, "", "00000000-0000-0000-0000-000000000000", "");
        }

        /// <summary>
        /// Handles every message the listener delivers; the channel and name parameters are not
        /// read, only id and message.
        /// </summary>
        public void default_event_listen(LSL_Types.LSLInteger channel, LSL_Types.LSLString name, LSL_Types.LSLString id, LSL_Types.LSLString message)
        {
            // Called before the owner check, so it runs even for messages that are later ignored.
            opensim_reserved_CheckForCoopTermination();
            // llGetOwnerKey maps the speaker's key to its owner, so messages from the owner's own
            // objects pass here, while chat from anyone else's objects falls through and changes
            // nothing.
            if ((string)llGetOwnerKey(id) == (string)llGetOwner())
            {
                // Commands must match exactly; any text matching none of the branches below is
                // ignored without effect.
                if (message == "ns1")
                {
                    // Each rule list reads [PRIM_COLOR, face, colour, alpha]: here face -1
                    // (ALL_SIDES), colour <1,1,1> and alpha 0, so link 13 is fully hidden. Because
                    // the colour is always white, any earlier tint on these faces is reset too.
                    llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(13)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                    llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(12)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                    llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(11)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                    llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(10)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                    // For "ns1", links 13 to 10 are hidden first and link 9 is then made opaque,
                    // leaving link 9 as the only visible one of the group 9 to 13.
                    llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(9)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(1)));
                }
                else
                {
                    // The ns1 to ns5 branches each write all five links 9 to 13, so switching
                    // between them needs no prior reset. Only the link given alpha 1 differs
                    // between them.
                    if (message == "ns2")
                    {
                        llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(13)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                        llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(12)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                        llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(11)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                        // For "ns2", link 10 is the one made opaque, while 9, 11, 12 and 13 are
                        // hidden.
                        llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(10)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(1)));
                        llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(9)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                    }
                    else
                    {
                        // Same pattern as the branches above, with the visible choice moved to
                        // link 11.
                        if (message == "ns3")
                        {
                            llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(13)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                            llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(12)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                            // For "ns3", link 11 gets alpha 1 on all sides and the other four
                            // links of the group get alpha 0.
                            llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(11)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(1)));
                            llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(10)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                            llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(9)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                        }
                        else
                        {
                            // Same pattern, with the visible choice moved to link 12.
                            if (message == "ns4")
                            {
                                llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(13)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                // For "ns4", link 12 gets alpha 1; links 13, 11, 10 and 9 get
                                // alpha 0.
                                llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(12)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(1)));
                                llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(11)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(10)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(9)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                            }
                            else
                            {
                                // Last of the ns group, selecting link 13, the first link written
                                // in each branch.
                                if (message == "ns5")
                                {
                                    // For "ns5", link 13 is made opaque here and the following
                                    // four calls hide links 12 to 9.
                                    llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(13)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(1)));
                                    llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(12)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                    llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(11)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                    llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(10)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                    llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(9)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                }
                                else
                                {
                                    // "hneck" writes the same five links as the ns branches but
                                    // gives every one alpha 0, leaving none of links 9 to 13
                                    // visible.
                                    if (message == "hneck")
                                    {
                                        // All five calls in this branch are identical apart from
                                        // the link number, each one hiding all sides of its link.
                                        llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(13)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                        llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(12)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                        llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(11)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                        llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(10)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                        llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(9)), new LSL_Types.list(18, -1, new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                    }
                                    else
                                    {
                                        // The remaining four commands act on single faces of links
                                        // 5 and 3 rather than whole links, and leave links 9 to 13
                                        // untouched.
                                        if (message == "sle")
                                        {
                                            // For "sle", face 1 of link 5 is made opaque; its
                                            // other faces keep whatever alpha they had.
                                            llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(5)), new LSL_Types.list(18, new LSL_Types.LSLInteger(1), new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(1)));
                                            // At the same time face 4 of link 3 is hidden, so the
                                            // two faces are switched as a pair.
                                            llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(3)), new LSL_Types.list(18, new LSL_Types.LSLInteger(4), new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                        }
                                        else
                                        {
                                            // "hle" is the reverse of "sle" on the same two faces.
                                            if (message == "hle")
                                            {
                                                // For "hle", face 1 of link 5 is hidden and face 4
                                                // of link 3 is made opaque, which undoes what "sle"
                                                // set.
                                                llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(5)), new LSL_Types.list(18, new LSL_Types.LSLInteger(1), new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                                llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(3)), new LSL_Types.list(18, new LSL_Types.LSLInteger(4), new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(1)));
                                            }
                                            else
                                            {
                                                // "sre" follows the "sle" pattern but uses face 2 of
                                                // link 5 and face 5 of link 3.
                                                if (message == "sre")
                                                {
                                                    // For "sre", face 2 of link 5 gets alpha 1 and face
                                                    // 5 of link 3 gets alpha 0. Faces 1 and 4 set by the
                                                    // sle/hle pair are not touched, so both pairs can be
                                                    // set independently.
                                                    llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(5)), new LSL_Types.list(18, new LSL_Types.LSLInteger(2), new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(1)));
                                                    llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(3)), new LSL_Types.list(18, new LSL_Types.LSLInteger(5), new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                                }
                                                else
                                                {
                                                    // "hre" is the reverse of "sre" and is the last
                                                    // command checked; any message still unmatched falls
                                                    // out with no change.
                                                    if (message == "hre")
                                                    {
                                                        // For "hre", face 2 of link 5 is hidden and face 5
                                                        // of link 3 is made opaque, which undoes "sre".
                                                        llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(5)), new LSL_Types.list(18, new LSL_Types.LSLInteger(2), new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(0)));
                                                        llSetLinkPrimitiveParamsFast((int)(new LSL_Types.LSLInteger(3)), new LSL_Types.list(18, new LSL_Types.LSLInteger(5), new LSL_Types.Vector3(new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1), new LSL_Types.LSLInteger(1)), new LSL_Types.LSLInteger(1)));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

/*
 * Each test gets a fresh region, since xUnit builds a new instance per test. The constructor
 * rezzes a 13-link, 6-face attachment with two HUDs and posts state_entry. Each test then speaks
 * on the channel through Region.Chat, which posts listen events only to scripts whose listens
 * match. Results are read straight off the attachment's faces.
 */
using System.Linq;
using System.Threading;
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using SecondLife;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the script as a region does, in an attachment whose faces are all tinted red at alpha 0.5,
    /// so that every face a command writes, and only those, shows the change.
    /// </summary>
    public class XEngineScriptTests
    {
        private const int Channel = -37641;
        private const string Owner = "owner", Hud = "hud", Stranger = "stranger", StrangersHud = "strangers-hud";
        private static readonly LSL_Types.Vector3 White = new LSL_Types.Vector3(1, 1, 1), Red = new LSL_Types.Vector3(1, 0, 0);

        private readonly Region region = new Region();
        private readonly SceneObject attachment;
        /// <summary>
        /// The handle is never signalled, so opensim_reserved_CheckForCoopTermination never throws
        /// and every event runs to its end.
        /// </summary>
        private readonly XEngineScript script = new XEngineScript(new ManualResetEvent(false));

        public XEngineScriptTests()
        {
            attachment = region.Rez("attachment", Owner, 13, 6);
            // Both HUDs are rezzed so that llGetOwnerKey maps their keys to an owner: Hud gives
            // Owner and StrangersHud gives Stranger.
            region.Rez(Hud, Owner, 1, 1);
            region.Rez(StrangersHud, Stranger, 1, 1);
            attachment.Add(script);
            script.PostEvent("state_entry");
            // Painting after state_entry hides whatever state_entry set, so the tests see only
            // what chat changes.
            foreach (Face face in attachment.Links.Values.SelectMany(faces => faces))
            {
                face.Color = Red;
                face.Alpha = 0.5;
            }
        }

        /// <summary>
        /// Red is expected only while alpha is still 0.5, meaning the face was not touched; any
        /// alpha the script writes must come with white. For example, alpha 0 expects (0, White).
        /// </summary>
        private void AssertFace(int link, int face, double alpha)
        {
            Assert.Equal((alpha, alpha == 0.5 ? Red : White), (attachment.Links[link][face].Alpha, attachment.Links[link][face].Color));
        }

        [Fact]
        public void StateEntryListensToAllChatOnTheChannel()
        {
            Assert.Equal(new Listen(Channel, "", Region.NullKey, ""), Assert.Single(script.Listens));
        }

        [Theory]
        [InlineData("ns1", 9)]
        [InlineData("ns2", 10)]
        [InlineData("ns3", 11)]
        [InlineData("ns4", 12)]
        [InlineData("ns5", 13)]
        [InlineData("hneck", 0)]
        public void NeckCommandShowsItsLinkAndHidesTheOthers(string command, int shown)
        {
            // The open listen filters nothing by name, so the name "HUD" is never checked; only
            // the key, channel and message matter.
            region.Chat(Channel, "HUD", Hud, command);
            // For hneck, shown is 0, which matches no link from 9 to 13, so every neck face must
            // reach alpha 0.
            for (int link = 9; link <= 13; link++)
                for (int face = 0; face < 6; face++)
                    AssertFace(link, face, link == shown ? 1 : 0);
        }

        [Theory]
        [InlineData("sle", 1, 4, 1)]
        [InlineData("hle", 1, 4, 0)]
        [InlineData("sre", 2, 5, 1)]
        [InlineData("hre", 2, 5, 0)]
        public void EyeCommandSetsItsFacePairOnLinks5And3(string command, int link5Face, int link3Face, double link5Alpha)
        {
            region.Chat(Channel, "HUD", Hud, command);
            for (int face = 0; face < 6; face++)
            {
                // For sle, link 5 face 1 must be 1 and link 3 face 4 must be 0. Every other face
                // on both links stays at 0.5 and red.
                AssertFace(5, face, face == link5Face ? link5Alpha : 0.5);
                AssertFace(3, face, face == link3Face ? 1 - link5Alpha : 0.5);
            }
        }

        [Theory]
        [InlineData(Stranger, "ns1")]
        [InlineData(StrangersHud, "ns1")]
        [InlineData(Hud, "NS1")]
        [InlineData(Hud, "ns6")]
        public void ChatFromAStrangerOrNotQuiteACommandChangesNothing(string speaker, string message)
        {
            // Stranger is not rezzed, so llGetOwnerKey returns that key unchanged. NS1 and ns6
            // differ from every listed command.
            region.Chat(Channel, speaker, speaker, message);
            foreach (Face face in attachment.Links.Values.SelectMany(faces => faces))
                Assert.Equal((0.5, Red), (face.Alpha, face.Color));
        }
    }
}

/*
 * Describes the event, tree key and the home and away scores a bet was made on, and is embedded in
 * the activity notifications.
 */
using MITERIO.Api.Client.Contracts.Notifications.Domain;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Keys;
using ProtoBuf;
using System.Diagnostics.CodeAnalysis;

namespace MITERIO.Api.Client.Contracts.Notifications.TradingActivity
{
    [ProtoContract(SkipConstructor = true)]
    [CompatibilityLevel(CompatibilityLevel.Level300)]
    public class ApiBetSelection
    {
        [ProtoMember(10)]
        public required ApiEventModel Event { get; set; }

        [ProtoMember(11)]
        public required TreeKey Key { get; set; }

        [ProtoMember(12)]
        public int HomeBetScore { get; set; }

        [ProtoMember(13)]
        public int AwayBetScore { get; set; }

        /// <summary>
        /// Event and Key are required, so callers of this constructor compile only with an object
        /// initializer that sets both. protobuf-net skips it when deserializing.
        /// </summary>
        public ApiBetSelection()
        {
        }

        [SetsRequiredMembers]
        public ApiBetSelection(ApiEventModel evt, TreeKey key, int homeBetScore, int awayBetScore)
        {
            Event = evt;
            Key = key;
            HomeBetScore = homeBetScore;
            AwayBetScore = awayBetScore;
        }
    }
}

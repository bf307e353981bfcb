/*
 * League data nested inside event and league-change notifications. protobuf-net serialises it as
 * fields 10–15, with no request id or sequence number of its own.
 */
using System.Text.Json.Serialization;
using MITERIO.Contracts.Enumerations;
using ProtoBuf;

namespace MITERIO.Api.Client.Contracts.Notifications.Domain
{
   [ProtoContract(SkipConstructor = true)]
   [ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
   public class ApiLeagueModel
   {
      [ProtoMember(10)]
      public long Id { get; init; }

      [ProtoMember(11)]
      public ESport Sport { get; init; }

      [ProtoMember(12)]
      public long RegionId { get; init; }

      /// <summary>
      /// Required, so every object initializer must supply a name.
      /// </summary>
      [ProtoMember(13)]
      public required string Name { get; init; }

      [ProtoMember(14)]
      public EAgeGroup AgeGroup { get; init; }

      [ProtoMember(15)]
      public bool IsWomen { get; init; }

      /// <summary>
      /// Women's leagues get a trailing " (w)".
      /// </summary>
      public override string ToString()
      {
         return $"League {Id} ({Sport}) => {Name} {AgeGroup}{(IsWomen ? " (w)" : "")}";
      }
   }
}

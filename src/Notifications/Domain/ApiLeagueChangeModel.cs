/*
 * Notification that a league record changed. Change gives the kind of change, Id names the league,
 * and League optionally carries its current data. ToString uses League when it is present and
 * falls back to Id otherwise.
 */
using System;
using System.Text.Json.Serialization;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Configuration;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using ProtoBuf;

namespace MITERIO.Api.Client.Contracts.Notifications.Domain
{

   /// <summary>
   /// Represents a notification indicating a league record was changed.
   /// Uses Protobuf for network wire.
   /// </summary>
   [ProtoContract(SkipConstructor = true)]
   [ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
   [PayloadType(ApiPayload.LeagueChange)]
   public class ApiLeagueChangeModel : ApiNotificationBase, IApiDataPayload
   {
      [ProtoIgnore]
      public Guid? RequestId { get; set; }

      [ProtoMember(1, Name="RequestId")]
      private string RequestIdValue
      {
         get => RequestId?.ToString()??ApiConstant.EmptyGuidString;
         // Reading back maps empty or unparsable text to Guid.Empty rather than null.
         set => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out Guid guid) ? Guid.Empty : guid;
      }

      [ProtoMember(10)]
      public EEntityChange Change { get; init; }

      [ProtoMember(11)]
      public long Id { get; init; }

      /// <summary>
      /// Nullable, so a change notice can arrive with only Id and Change set.
      /// </summary>
      [ProtoMember(12)]
      public ApiLeagueModel? League { get; init; }

      public ApiLeagueChangeModel() : base("support")
      {
      }

      /// <summary>
      /// With League null the output uses Id, e.g. "League 42 &lt;change&gt;". Otherwise it uses
      /// League.Id and appends name, age group and " (w)" for women's leagues.
      /// </summary>
      public override string ToString() => League == null
                                              ? $"League {Id} {Change}"
                                              : $"League {League.Id} {Change} => {League.Name} {League.AgeGroup}{(League.IsWomen ? " (w)" : "")}";
   }
}

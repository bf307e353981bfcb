/*
 * Market-group payload in the notification tree. It carries its tree key, sequence number, open
 * state, full-time and first-half scores, and optionally the markets under it in field 30, each an
 * ApiMarketModel. The public constructor fills every field, while protobuf-net deserialisation
 * runs no constructor at all.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Configuration;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Serialization;
using ProtoBuf;

namespace MITERIO.Api.Client.Contracts.Notifications.Domain
{
   /// <summary>
   /// Uses Protobuf for network wire.
   /// </summary>
   [ProtoContract(SkipConstructor = true)]
   [ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
   [PayloadType(ApiPayload.MarketGroup)]
   public class ApiMarketGroupModel : ApiNotificationBase, IApiTreeData
   {
      [ProtoIgnore]
      public Guid? RequestId { get; set; }

      [ProtoMember(1, Name="RequestId")]
      private string RequestIdValue
      {
         get => RequestId?.ToString()??ApiConstant.EmptyGuidString;
         // Empty or unparsable text is stored as Guid.Empty, so a deserialised RequestId is not
         // null.
         set => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out Guid guid) ? Guid.Empty : guid;
      }

      [ProtoMember(2)]
      public long SequenceNumber { get; init; }

      [ProtoMember(3)]
      public required TreeKey Key { get; init; }

      /// <summary>
      /// Unlike the score fields, IsActive has a setter, so code holding the object can switch the
      /// group open or closed after construction.
      /// </summary>
      [ProtoMember(20)]
      public bool IsActive { get; set; }

      [ProtoMember(21)]
      public int HomeScore { get; init; }

      [ProtoMember(22)]
      public int AwayScore { get; init; }

      [ProtoMember(23)]
      public int HomeScoreFirstHalf { get; init; }

      [ProtoMember(24)]
      public int AwayScoreFirstHalf { get; init; }

      /// <summary>
      /// Settable list that the constructor leaves null unless markets are supplied.
      /// </summary>
      [ProtoMember(30)]
      public List<ApiMarketModel>? Markets { get; set; }

      /// <summary>
      /// Parameterless path with an empty topic, and it assigns no required members.
      /// </summary>
      private ApiMarketGroupModel() : base("") {}

      [SetsRequiredMembers]
      public ApiMarketGroupModel(string topic, Guid? requestId, long sequenceNumber,
                                    TreeKey key, bool isActive, int homeScore, int awayScore, int homeScoreFirstHalf,
                                    int awayScoreFirstHalf,
                                    List<ApiMarketModel>? markets = null) : base(topic)
      {
         RequestId = requestId;
         SequenceNumber = sequenceNumber;
         Key = key;
         IsActive = isActive;
         HomeScore = homeScore;
         AwayScore = awayScore;
         HomeScoreFirstHalf = homeScoreFirstHalf;
         AwayScoreFirstHalf = awayScoreFirstHalf;
         Markets = markets;
      }

      public override string ToString()
      {
         // Only the full-time score is shown and the first-half scores are left out, so home 2 and
         // away 1 prints "@ Score 2-1".
         return $"MarketGroup {Key} => {(IsActive ? "Open" : "Closed")} @ Score {HomeScore}-{AwayScore}";
      }
   }
}

/*
 * Single-price payload: one tree key with open state, parlay flag, odds, min/max volume and an
 * optional ladder of ApiPriceLevel entries. Odds and volumes are value types marked ProtoIgnore,
 * and the wire carries their scaled integers in fields 22, 30 and 31 through init-only surrogate
 * properties. HasValue checks that the price is open and has odds above zero.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Configuration;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Models.Types;
using ProtoBuf;

namespace MITERIO.Api.Client.Contracts.Notifications.Domain
{
   /// <summary>
   /// Uses Protobuf for network wire.
   /// </summary>
   [ProtoContract(SkipConstructor = true)]
   [ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
   [PayloadType(ApiPayload.Price)]
   public class ApiPriceModel : ApiNotificationBase, IApiTreeData
   {
      [ProtoIgnore]
      public Guid? RequestId { get; set; }

      [ProtoMember(1, Name="RequestId")]
      private string RequestIdValue
      {
         get => RequestId?.ToString()??ApiConstant.EmptyGuidString;
         // Empty or unparsable text is stored as Guid.Empty rather than null.
         set => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out Guid guid) ? Guid.Empty : guid;
      }

      [ProtoMember(2)]
      public long SequenceNumber { get; init; }

      [ProtoMember(3)]
      public required TreeKey Key { get; init; }

      [ProtoMember(20)]
      public bool IsActive { get; init; }

      [ProtoMember(21)]
      public bool IsValidForParlay { get; init; }

      [ProtoMember(22)]
      public int ScaledOdds
      {
         get => Odds.ScaledValue;
         // During deserialisation the scaled integer lands here and CreateFromScaledValue rebuilds
         // Odds. Reading returns Odds.ScaledValue, so both views stay consistent.
         init => Odds = PlayerOdds.CreateFromScaledValue(value);
      }

      [ProtoIgnore]
      public PlayerOdds Odds { get; init; }

      [ProtoMember(30)]
      public long ScaledMinVolume
      {
         get => MinVolume.ScaledValue;
         // The volume bounds use the same surrogate pattern, converting through
         // Amount.CreateFromScaledValue.
         init => MinVolume = Amount.CreateFromScaledValue(value);
      }

      [ProtoIgnore]
      public Amount MinVolume { get; init; }

      [ProtoMember(31)]
      public long ScaledMaxVolume
      {
         get => MaxVolume.ScaledValue;
         init => MaxVolume = Amount.CreateFromScaledValue(value);
      }

      [ProtoIgnore]
      public Amount MaxVolume { get; init; }

      [ProtoMember(32)]
      public DateTime? VolumeExpiryTime { get; init;}

      /// <summary>
      /// Optional list of ApiPriceLevel entries, null when the constructor receives none.
      /// </summary>
      [ProtoMember(33)]
      public List<ApiPriceLevel>? VolumeLevels { get; init; }

      private ApiPriceModel() : base("") {}

      [SetsRequiredMembers]
      public ApiPriceModel(string topic, Guid? requestId, long sequenceNumber, TreeKey key, bool isActive,
                              bool isValidForParlay, PlayerOdds odds, Amount minVolume, Amount maxVolume, DateTime? volumeExpiryTime,
                              List<ApiPriceLevel>? volumeLevels) : base(topic)
      {
         RequestId = requestId;
         SequenceNumber = sequenceNumber;
         Key = key;
         IsActive = isActive;
         IsValidForParlay = isValidForParlay;
         Odds = odds;
         MinVolume = minVolume;
         MaxVolume = maxVolume;
         VolumeExpiryTime = volumeExpiryTime;
         VolumeLevels = volumeLevels;
      }

      public override string ToString()
      {
         // Prints the PlayerOdds value rather than the scaled integer, and omits volumes.
         return $"Price {Key} => {(IsActive ? "Open" : "Closed")} @ {Odds}";
      }

      public bool HasValue()
      {
         // Both conditions are needed. An inactive price with positive odds gives false, and so
         // does an active price whose odds do not compare above zero.
         return IsActive && Odds > 0;
      }
   }
}

/*
 * Price-book payload holding ladders of back and lay price levels for one tree key. Each level is
 * an ApiPriceLevel whose odds and min/max volume travel as scaled integers. HasValue tells whether
 * the book is open and has at least one level on either side, and ToString reports the level
 * counts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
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
   [PayloadType(ApiPayload.PriceBook)]
   public partial class ApiPriceBookModel : ApiNotificationBase, IApiTreeData
   {
      [ProtoIgnore]
      public Guid? RequestId { get; set; }

      [ProtoMember(1, Name="RequestId")]
      private string RequestIdValue
      {
         get => RequestId?.ToString()??ApiConstant.EmptyGuidString;
         // Empty or unparsable text becomes Guid.Empty, so a deserialised RequestId is never null.
         set => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out Guid guid) ? Guid.Empty : guid;
      }

      [ProtoMember(2)]
      public long SequenceNumber { get; init; }

      [ProtoMember(3)]
      public required TreeKey Key { get; init; }

      [ProtoMember(20)]
      public bool IsActive { get; init; }

      [ProtoMember(30)]
      public List<ApiPriceLevel>? AvailableToBack { get; init; }

      [ProtoMember(31)]
      public List<ApiPriceLevel>? AvailableToLay { get; init; }

      /// <summary>
      /// VolumeExpiryTime and IsValidForParlay are get-only, so only the public constructor assigns
      /// them.
      /// </summary>
      [ProtoMember(32)]
      public DateTime? VolumeExpiryTime { get; }

      [ProtoMember(33)]
      public bool IsValidForParlay { get; }

      /// <summary>
      /// Chains to the public constructor with an empty topic and default values, passing default!
      /// for Key. Key is therefore null after this path even though it is required.
      /// </summary>
      [SetsRequiredMembers]
      private ApiPriceBookModel() : this("", default, default, default!, default, default, default, default, default)
      {
      }

      [SetsRequiredMembers]
      public ApiPriceBookModel(string topic, Guid? requestId, long sequenceNumber, TreeKey key, bool isActive,
                                  List<ApiPriceLevel>? availableToBack, List<ApiPriceLevel>? availableToLay,
                                  DateTime? volumeExpiryTime, bool isValidForParlay) : base(topic)
      {
         RequestId = requestId;
         SequenceNumber = sequenceNumber;
         Key = key;
         IsActive = isActive;
         AvailableToBack = availableToBack;
         AvailableToLay = availableToLay;
         VolumeExpiryTime = volumeExpiryTime;
         IsValidForParlay = isValidForParlay;
      }

      public override string ToString()
      {
         // Null lists count as 0 levels, so three back levels and no lay list prints "Back=3
         // levels, Lay=0 levels".
         return $"PriceBook {Key} => {(IsActive ? "Open" : "Closed")}, Back={(AvailableToBack?.Count??0)} levels, Lay={(AvailableToLay?.Count??0)} levels";
      }

      public bool HasValue()
      {
         // Data is available only if IsActive is true and lists exist and contain data.
         if (!IsActive) return false;

         // A list counts only when it is non-null and non-empty, so an empty list is treated like
         // a missing one.
         bool hasBackData = AvailableToBack != null && AvailableToBack.Any();
         bool hasLayData = AvailableToLay != null && AvailableToLay.Any();

         // Either side is enough. Active with one back level and no lay list gives true, and
         // active with both lists empty gives false.
         return hasBackData || hasLayData;
      }
   }

   /// <summary>
   /// One rung of a price ladder, used by ApiPriceBookModel and ApiPriceModel. Odds and volumes are
   /// ProtoIgnore value types, and the wire carries their scaled integer forms through the Scaled*
   /// properties in fields 1, 2 and 13.
   /// </summary>
   [ProtoContract(SkipConstructor = true)]
   [ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
   public class ApiPriceLevel
   {
      [ProtoMember(1)]
      public int ScaledOdds
      {
         get => Odds.ScaledValue;
         // On read, protobuf-net assigns the scaled integer here and
         // PlayerOdds.CreateFromScaledValue rebuilds Odds. Because the getter reads
         // Odds.ScaledValue, the two views stay in step.
         set => Odds = PlayerOdds.CreateFromScaledValue(value);
      }

      [ProtoIgnore]
      public PlayerOdds Odds { get; set; }

      [ProtoMember(2)]
      public long ScaledMinVolume
      {
         get => MinVolume.ScaledValue;
         set => MinVolume = Amount.CreateFromScaledValue(value);
      }

      [ProtoIgnore]
      public Amount MinVolume { get; set; }

      [ProtoMember(13)]
      public long ScaledMaxVolume
      {
         get => MaxVolume.ScaledValue;
         set => MaxVolume = Amount.CreateFromScaledValue(value);
      }

      [ProtoIgnore]
      public Amount MaxVolume { get; set; }

      private ApiPriceLevel()
      {
      }

      public ApiPriceLevel(PlayerOdds odds, Amount minVolume, Amount maxVolume)
      {
         Odds = odds;
         MinVolume = minVolume;
         MaxVolume = maxVolume;
      }

      public override string ToString()
      {
         // Shows the maximum volume and the odds, leaving MinVolume out.
         return $"{MaxVolume} @ {Odds}";
      }
   }
}

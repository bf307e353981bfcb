/*
 * Notification payload announcing that one entity was merged into another. EntityType, MasterId,
 * ObsoleteId and Sport travel as protobuf fields 10–13, and the request id travels as text in
 * field 1 through a private string surrogate.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Extensions;
using MITERIO.Api.Client.Contracts.Interfaces.Configuration;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Serialization;
using ProtoBuf;

namespace MITERIO.Api.Client.Contracts.Notifications.Domain
{
   /// <summary>
   /// SkipConstructor makes protobuf-net build instances without running the constructor below, so
   /// the "support" topic reaches the base only when code calls that constructor directly.
   /// </summary>
   [ProtoContract(SkipConstructor = true)]
   [ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
   [PayloadType(ApiPayload.EntityMerge)]
   public class ApiEntityMergeModel : ApiNotificationBase, IApiDataPayload
   {
      public ApiEntityMergeModel() : base("support") {}

      [ProtoIgnore]
      public Guid? RequestId { get; set; }

      [ProtoMember(1, Name="RequestId")]
      private string RequestIdValue
      {
         get => RequestId?.ToString()??ApiConstant.EmptyGuidString;
         // Empty or unparsable text becomes Guid.Empty, so a received RequestId is never null.
         set => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out Guid guid) ? Guid.Empty : guid;
      }

      [ProtoMember(10)]
      public EEntityMerge EntityType { get; init; }

      [ProtoMember(11)]
      public long MasterId { get; init; }

      [ProtoMember(12)]
      public long ObsoleteId { get; init; }

      [ProtoMember(13)]
      public ESport Sport { get; init; }

      public override string ToString() =>
         $"{EntityType} entity {ObsoleteId} was merged into {MasterId}";
   }
}

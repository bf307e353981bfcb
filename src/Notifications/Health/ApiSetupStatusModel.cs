using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Extensions;
using MITERIO.Api.Client.Contracts.Interfaces.Configuration;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Models.Types;
using MITERIO.Contracts.Serialization;
using ProtoBuf;

namespace MITERIO.Api.Client.Contracts.Notifications.Health
{
   /// <summary>
   /// This notification payload is sent to the client to represent the initial setup status (such as sports setup, agents setup flags), initial enabled sports
   /// for this user/account, initial enabled pricing models for this user/account.
   /// 
   /// Uses Protobuf for network wire.
   /// </summary>
   [ProtoContract(SkipConstructor = true)]
   [ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
   [PayloadType(ApiPayload.SetupStatus)]
   public class ApiSetupStatusModel : ApiNotificationBase, IApiDataPayload
   {
      [ProtoIgnore]
      public Guid? RequestId { get; set; }

      [ProtoMember(1, Name="RequestId")]
      private string RequestIdValue
      {
         get => RequestId?.ToString()??ApiConstant.EmptyGuidString;
         // Blank or unparseable text becomes Guid.Empty, so RequestId is non-null after
         // deserialization sets this field.
         set => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out Guid guid) ? Guid.Empty : guid;
      }

      [ProtoMember(10)]
      public bool SetupCompleted { get; set; }

      /// <summary>
      /// OverwriteList replaces any existing array on read instead of appending to it. Received
      /// data never merges with previous contents.
      /// </summary>
      [ProtoMember(11, OverwriteList = true)]
      public required ESport[] EnabledSports { get; set; }

      [ProtoMember(12, OverwriteList = true)]
      public required EProviderIdentity[] EnabledProviders { get; set; }

      /// <summary>
      /// ISO 4217 Currency code used by the account.
      /// </summary>
      [ProtoMember(13)]
      public required string AccountCurrencyCode { get; set; }

      /// <summary>
      /// This leaves the required arrays and currency code unset. Code must supply them in an
      /// object initializer, and deserialization skips this constructor entirely.
      /// </summary>
      public ApiSetupStatusModel() : base("status.setup") { }

      /// <summary>
      /// All three required members are assigned here, so callers need no initializer. RequestId is
      /// not set by this constructor.
      /// </summary>
      [SetsRequiredMembers]
      public ApiSetupStatusModel(bool setupCompleted, ESport[] enabledSports, EProviderIdentity[] enabledProviders,
                                    string currencyCode)
         : base("status.setup")
      {
         SetupCompleted = setupCompleted;
         EnabledSports = enabledSports;
         EnabledProviders = enabledProviders;
         AccountCurrencyCode = currencyCode;
      }

      /// <summary>
      /// This receives the raw deserialized data and ensures that the proper data fields are created.
      /// </summary>
      [ProtoAfterDeserialization]
      private void OnDeserialized()
      {
         // Protobuf writes nothing for an empty repeated field, so a sender's empty list can
         // arrive as a null array. These lines make both arrays non-null after every
         // deserialization.
         EnabledSports = ProtoCoercion.NotNull(EnabledSports, Array.Empty<ESport>());
         EnabledProviders = ProtoCoercion.NotNull(EnabledProviders, Array.Empty<EProviderIdentity>());
      }
   }
}

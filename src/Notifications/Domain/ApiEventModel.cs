/*
 * Event snapshot sent over the wire with protobuf-net. RequestId, SequenceNumber and the tree key
 * open the message, fields 10–25 describe the fixture, teams, schedule and in-play state, and
 * field 30 can nest the event's market groups. Only the public constructor fills every field,
 * including the get-only ones. ToString chooses between an outright summary and a head-to-head
 * summary with live details.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Extensions;
using MITERIO.Api.Client.Contracts.Interfaces.Configuration;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Common.Extensions;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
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
   [PayloadType(ApiPayload.Event)]
   public class ApiEventModel : ApiNotificationBase, IApiTreeData
   {
      [ProtoIgnore]
      public Guid? RequestId { get; set; }

      /// <summary>
      /// A null RequestId is written as ApiConstant.EmptyGuidString. Reading maps empty or
      /// unparsable text to Guid.Empty, so RequestId comes back non-null even if it was null when
      /// sent.
      /// </summary>
      [ProtoMember(1, Name="RequestId")]
      private string RequestIdValue
      {
         get => RequestId?.ToString()??ApiConstant.EmptyGuidString;
         set => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out Guid guid) ? Guid.Empty : guid;
      }

      [ProtoMember(2)]
      public long SequenceNumber { get; init; }

      /// <summary>
      /// Key, Region, League, both teams and StartTime are required, so any object initializer must
      /// set them. The public constructor meets that requirement through SetsRequiredMembers.
      /// </summary>
      [ProtoMember(10)]
      public required TreeKey Key { get; init; }

      [ProtoMember(11)]
      public required ApiRegionModel Region { get; init; }

      [ProtoMember(12)]
      public required ApiLeagueModel League { get; init; }

      [ProtoMember(13)]
      public required ApiTeamModel HomeTeam { get; init; }

      [ProtoMember(14)]
      public required ApiTeamModel AwayTeam { get; init; }

      [ProtoMember(15)]
      public required DateTime StartTime { get; init; }

      [ProtoMember(16)]
      public bool NeutralGround { get; init; }

      /// <summary>
      /// EventType, NextMatchTime and TournamentName have no setter or init accessor, so only the
      /// public constructor can assign them.
      /// </summary>
      [ProtoMember(17)]
      public EEventType EventType { get; }

      [ProtoMember(18)]
      public DateTime? NextMatchTime { get; }

      [ProtoMember(19)]
      public string? TournamentName { get; }

      [ProtoMember(20)]
      public bool IsActive { get; set; }

      /// <summary>
      /// The lifecycle phase of the event
      /// </summary>
      [ProtoMember(21)]
      public EEventPhase Phase { get; init; }

      /// <summary>
      /// For in-play events, gives the clock period the event is in.
      /// </summary>
      [ProtoMember(22)]
      public EClockPeriod ClockPeriod { get; init; }

      /// <summary>
      /// For in-play events, gives an estimation of the current running time of clock period.
      /// </summary>
      [ProtoMember(23)]
      public int RunningTime { get; init; }

      /// <summary>
      /// For in-play events, gives the current number of red cards issued to home team.
      /// </summary>
      [ProtoMember(24)]
      public int HomeRedCards { get; init; }

      /// <summary>
      /// For in-play events, gives the current number of red cards issued to away team.
      /// </summary>
      [ProtoMember(25)]
      public int AwayRedCards { get; init; }

      /// <summary>
      /// Optional child list that the constructor leaves null unless market groups are passed.
      /// </summary>
      [ProtoMember(30)]
      public List<ApiMarketGroupModel>? MarketGroups { get; set; }

      /// <summary>
      /// Passes an empty topic to the base and assigns none of the required members.
      /// </summary>
      private ApiEventModel() : base("") {}

      [SetsRequiredMembers]
      public ApiEventModel(string topic, Guid? requestId, long sequenceNumber,TreeKey key, ApiRegionModel region, ApiLeagueModel league,
                              ApiTeamModel homeTeam, ApiTeamModel awayTeam, DateTime startTime, bool neutralGround,
                              EEventType eventType, DateTime? nextMatchTime, string? tournamentName, bool isActive,
                              EEventPhase phase, EClockPeriod clockPeriod, int runningTime, int homeRedCards, int awayRedCards,
                              List<ApiMarketGroupModel>? marketGroups = null) : base(topic)
      {
         RequestId = requestId;
         SequenceNumber = sequenceNumber;
         Key = key;
         Region = region;
         League = league;
         HomeTeam = homeTeam;
         AwayTeam = awayTeam;
         StartTime = startTime;
         NeutralGround = neutralGround;
         EventType = eventType;
         NextMatchTime = nextMatchTime;
         TournamentName = tournamentName;
         IsActive = isActive;
         Phase = phase;
         ClockPeriod = clockPeriod;
         RunningTime = runningTime;
         HomeRedCards = homeRedCards;
         AwayRedCards = awayRedCards;
         MarketGroups = marketGroups;
      }

      public override string ToString()
      {
         // Outright events skip team names and live details. They are summarised by league,
         // tournament, next match time and open/closed state instead.
         if (EventType == EEventType.Outright)
         {
            return (
               $"Event {Key} (Outright) => Start:{StartTime:g}, NextMatch:{NextMatchTime:g}, L:{League}, T:{TournamentName}, S:{(IsActive ? "Open" : "Closed")})"
            );
         }

         // Live details appear only when Phase.IsLive() is true, and the running time is added
         // only when above zero. RunningTime 37 with cards 1 and 0 gives ", <period> 37', Cards
         // 1-0", while RunningTime 0 drops the minutes.
         string phaseInfo = Phase.IsLive()
                               ? $", {ClockPeriod}{(RunningTime > 0 ? $" {RunningTime}'" : "")}, Cards {HomeRedCards}-{AwayRedCards}"
                               : "";

         // NeutralGround adds " (n)" after the away team name. StartTime is printed in a fixed
         // yyyy-MM-dd HH:mm form rather than the culture-dependent "g" form used for outrights.
         return (
            $"Event {Key} => {HomeTeam.Name} vs {AwayTeam.Name}{(NeutralGround ? " (n)" : "")} @ {StartTime:yyyy-MM-dd HH:mm} [{(IsActive ? "Open" : "Closed")} => {Phase}{phaseInfo}]"
         );
      }
   }
}

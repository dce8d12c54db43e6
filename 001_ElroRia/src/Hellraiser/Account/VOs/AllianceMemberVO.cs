/*
 * A member of the player's alliance as the client keeps it, built from the server's AllianceMember
 * by FromServer. The single-member overload copies the id, name, role and online flag, and
 * converts the last login seconds to local time. It gathers the eight point counters into a new
 * AlliancePointsVO. The list overload applies it to each entry in order.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;

namespace ElroRia.Hellraiser.Account.VOs
{
    /// <summary>
    /// One member of the player's alliance.
    /// </summary>
    public class AllianceMemberVO
    {
        /// <summary>
        /// Null when the server sent no player id.
        /// </summary>
        public UUID PlayerId { get; set; }

        public string PlayerName { get; set; }

        public int RoleId { get; set; }

        public bool IsOnline { get; set; }

        /// <summary>
        /// Local time of the member's last login.
        /// </summary>
        public DateTime LastLoginTime { get; set; }

        public int InfamyRankInAlliance { get; set; }

        public AlliancePointsVO AlliancePoints { get; set; }

        public static AllianceMemberVO FromServer(AllianceMember pData)
        {
            // lastLoginTime is read as Unix seconds. For example, 0 becomes 1970-01-01 00:00 UTC
            // shown in local time. ChatModel.ServerTimeOffsetInSeconds is not applied here, unlike
            // chat timestamps.
            return new AllianceMemberVO
            {
                PlayerId = pData.playerId != null ? new UUID(pData.playerId) : null,
                PlayerName = pData.name,
                RoleId = pData.roleId,
                IsOnline = pData.isOnline,
                LastLoginTime = DateTimeOffset.FromUnixTimeSeconds(pData.lastLoginTime).LocalDateTime,
                InfamyRankInAlliance = pData.infamyRankInAlliance,
                AlliancePoints = new AlliancePointsVO
                {
                    CombinationPoints = pData.combinationPoints,
                    EvolutionPoints = pData.evolutionPoints,
                    FusionPoints = pData.fusionPoints,
                    PvePoints = pData.pvePoints,
                    PvpPoints = pData.pvpPoints,
                    RelicLevelPoints = pData.relicLevelPoints,
                    RelicRankPoints = pData.relicRankPoints,
                    OverpowerPoints = pData.overpowerPoints
                }
            };
        }

        /// <summary>
        /// Keeps the server's order and returns an empty list for an empty input.
        /// </summary>
        public static List<AllianceMemberVO> FromServer(List<AllianceMember> pData)
        {
            List<AllianceMemberVO> result = new List<AllianceMemberVO>();
            for (int i = 0; i < pData.Count; ++i)
            {
                result.Add(FromServer(pData[i]));
            }
            return result;
        }
    }
}

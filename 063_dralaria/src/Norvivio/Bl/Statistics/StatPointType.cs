/*
 * Kinds of statistics points, grouped by source: live stream figures, archive channel and volume
 * figures, replica progress, host resource usage and a few others, each mapped to its protobuf
 * name. The numeric values travel on the wire, so an existing number must keep its meaning, and a
 * new kind takes a new number.
 */
namespace Norvivio.Bl.Statistics
{
    public enum StatPointType {
        /// <summary>
        /// Live stream measurements take 0 through 5. Zero is also the protobuf default, so an
        /// unset point type reads as live FPS.
        /// </summary>
        [global::Google.Protobuf.Reflection.OriginalName("SPT_LiveFPS")] SptLiveFps = 0,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_LiveBitrate")] SptLiveBitrate = 1,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_LiveWidth")] SptLiveWidth = 2,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_LiveHeight")] SptLiveHeight = 3,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_LiveMediaType")] SptLiveMediaType = 4,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_LiveStreamType")] SptLiveStreamType = 5,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ServiceState")] SptServiceState = 6,
        /// <summary>
        /// Archive channel figures run from 7 to 9 and replica channel figures take 10 and 11.
        /// Archive feed and volume figures follow at 12 to 17.
        /// </summary>
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ArchiveChannelFPS")] SptArchiveChannelFps = 7,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ArchiveChannelBitrate")] SptArchiveChannelBitrate = 8,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ArchiveChannelLoss")] SptArchiveChannelLoss = 9,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ReplicaChannelProgress")] SptReplicaChannelProgress = 10,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ReplicaChannelState")] SptReplicaChannelState = 11,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ArchiveFeedOverflow")] SptArchiveFeedOverflow = 12,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ArchiveVolumeWriteSpeed")] SptArchiveVolumeWriteSpeed = 13,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ArchiveVolumeReadSpeed")] SptArchiveVolumeReadSpeed = 14,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ArchiveVolumeWriteRatio")] SptArchiveVolumeWriteRatio = 15,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ArchiveVolumeReadRatio")] SptArchiveVolumeReadRatio = 16,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ArchiveVolumeState")] SptArchiveVolumeState = 17,
        /// <summary>
        /// Host-wide usage runs from 18 to 21, followed by archive volume usage and archive usage
        /// at 22 and 23.
        /// </summary>
        [global::Google.Protobuf.Reflection.OriginalName("SPT_CpuTotalUsage")] SptCpuTotalUsage = 18,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_MemoryTotalUsage")] SptMemoryTotalUsage = 19,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_NetMaxUsage")] SptNetMaxUsage = 20,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_DiskSpaceUsage")] SptDiskSpaceUsage = 21,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ArchiveVolumeUsage")] SptArchiveVolumeUsage = 22,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ArchiveUsage")] SptArchiveUsage = 23,
        /// <summary>
        /// Numbers 24 and 25 are not assigned, so the list resumes at 26. An int of 24 cast to this
        /// enum matches no named member.
        /// </summary>
        [global::Google.Protobuf.Reflection.OriginalName("SPT_LiveKeyFPS")] SptLiveKeyFps = 26,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_WaterLevel")] SptWaterLevel = 27,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_ArchiveChannelStarving")] SptArchiveChannelStarving = 28,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_MacroHitRate")] SptMacroHitRate = 29,
        [global::Google.Protobuf.Reflection.OriginalName("SPT_LiveMaxTimeDelta")] SptLiveMaxTimeDelta = 30,
        /// <summary>
        /// Unknown sits at 1000, far above the last named value of 30. It is not the zero default,
        /// so an unset field reads as live FPS, not unknown.
        /// </summary>
        [global::Google.Protobuf.Reflection.OriginalName("SPT_Unknown")] SptUnknown = 1000,
    }
}

/*
 * Which maps a command applies to: all, offline, net, or LanvoVo.
 */
namespace pelvabex.map.command {
    public enum CommandUsage {
        AllMaps,
        OfflineMaps,
        NetMaps,
        LanvoVoMaps
    }
}

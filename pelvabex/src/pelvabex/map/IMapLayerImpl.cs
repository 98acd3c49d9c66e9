/*
 * Holds only the nested EMapType enum, whose four explicit values give each map kind a fixed
 * integer code from 0 to 3.
 */
using shared;
using shared.valderen;
using shared.valderen.location;
using shared.valderen.geometry;
using shared.valderen.mapobject;
using shared.valderen.util;
using shared.valderen.util.notification;
using pelvabex.util;
using pelvabex.gui;
namespace pelvabex.map{public class IMapLayerImpl{public enum EMapType: int{
MAP_TYPE_FROM_DESCRIPTOR= 0 , 
MAP_TYPE_2D= 1 , 
MAP_TYPE_3D= 2 , 
MAP_TYPE_VECTOR= 3 , 
};
}}

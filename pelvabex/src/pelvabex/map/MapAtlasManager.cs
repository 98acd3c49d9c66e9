/*
 * Keeps at most one atlas modifier per class name, merging a newly added modifier with the one it
 * replaces. applyModifiers runs every stored modifier on an atlas and notifies the atlas-change
 * listeners once if any of them reported a change.
 */
namespace pelvabex.map {
public class MapAtlasManager : java.lang.ObjectJava, pelvabex.apps.common.IMapAtlasManager
{
public java.util.Hashtable<System.String,pelvabex.map.MapAtlasModifierBase> modifiers;
public shared.valderen.util.notification.MultiListener<pelvabex.map.descriptor.MapAtlas> atlasChangeListener;
private void initMembers(){
this.modifiers = new java.util.Hashtable<System.String,pelvabex.map.MapAtlasModifierBase>();
this.atlasChangeListener = new shared.valderen.util.notification.MultiListener<pelvabex.map.descriptor.MapAtlas>();
}
public virtual void addAtlasModifier(pelvabex.map.MapAtlasModifierBase modifier){
System.String modName = modifier.getClass().getName();
pelvabex.map.MapAtlasModifierBase m = this.modifiers.get(modName);
if (m != null){
// The new modifier absorbs the old one's state before taking its slot.
modifier.merge(m);
}
this.modifiers.put(modName, modifier);
}
public virtual void removeAtlasModifier(java.lang.Class modifierType){
this.modifiers.remove(modifierType.getName());
}
public virtual void applyModifiers(pelvabex.map.descriptor.MapAtlas atlas){
try{
System.Int32 numModDone = 0;
// Hashtable order is unspecified; a failing modifier is logged and skipped without stopping the
// rest.
foreach (pelvabex.map.MapAtlasModifierBase mod in this.modifiers.values()) {
try{
if (mod.modifyAtlas(atlas)){
numModDone++;
}
}
catch (System.Exception ex){
shared.valderen.util.Log.logErrorNoUi("(1) Applying modifier to atlas \"" + atlas.mMapNickName + "\" failed!", ex);
}
}
// E.g. three modifiers where only one returns true still give a single notification; zero give
// none.
if (numModDone > 0){
this.atlasChangeListener.notifyAllListeners(atlas);
}
}
catch (System.Exception ex){
shared.valderen.util.Log.logErrorNoUi("(2) Applying modifier to atlas \"" + atlas.mMapNickName + "\" failed!", ex);
}
}
public virtual shared.valderen.util.notification.INotificationManager<pelvabex.map.descriptor.MapAtlas> getAtlasChangeManager(){
return this.atlasChangeListener;
}
public MapAtlasManager(): base() {
initMembers();
}
}
}

namespace shared.valderen.mapobject
{
    /// <summary>
    /// An action offered on a POI's page under its name (for example "add bookmark").
    /// </summary>
    public abstract class PoiOperation : java.lang.ObjectJava
    {
        public string mName;

        public PoiOperation(string name)
        {
            mName = name;
        }

        public virtual string getName()
        {
            return mName;
        }

        public abstract void execute(Poi poi);
    }
}

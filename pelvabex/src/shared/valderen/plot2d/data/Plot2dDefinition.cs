/*
 * Collects the plot elements of one chart in insertion order. add returns the same definition, so
 * elements can be added in a chain.
 */
using java.lang;
using java.util;
using shared.valderen.util;
using shared.valderen.geometry;
using shared.valderen;

namespace shared.valderen.plot2d.data
{

public class Plot2dDefinition : java.lang.ObjectJava
{
	public VectorNS<Plot2dElementDefinition> graphElements;

	private void initMembers() //@UsedByClassGenerator
	{
		graphElements = new VectorNS<Plot2dElementDefinition>();
	}

	public Plot2dDefinition()
	{
		initMembers();
	}

	/**
	 * @param graphElement
	 *
	 * @return yourself
	 */
	public virtual Plot2dDefinition add(Plot2dElementDefinition graphElement)
	{
		// Null and duplicate elements are not checked.
		graphElements.add(graphElement);
		return this;
	}

	public virtual VectorNS<Plot2dElementDefinition> getGraphElements()
	{
	    return this.graphElements;
	}
}
}

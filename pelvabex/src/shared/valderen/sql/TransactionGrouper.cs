/*
 * Batches many logical transactions into one database transaction. beginTransaction opens it once
 * and counts each call. endTransaction closes it once more than groupSize begins were counted, for
 * example 101 for groupSize 100. endGroup closes whatever is still open.
 */
namespace shared.valderen.sql
{
public class TransactionGrouper : java.lang.ObjectJava
{
	public IDatabase database;
	public int groupSize;
	public bool inTransaction;
	public int count;
	public TransactionGrouper(IDatabase database, int groupSize)
	{
		this.database = database;
		this.groupSize = groupSize;
	}
	public virtual void beginTransaction()
	{
		this.count += 1;
		if (!this.inTransaction)
		{
			this.database.beginTransaction();
			this.inTransaction = true;
		}
	}
	public virtual void endTransaction()
	{
		if (this.count > this.groupSize)
		{
			if (this.inTransaction)
			{
				this.database.endTransaction(true);
			}
			this.inTransaction = false;
			this.count = 0;
		}
	}
	public virtual void endGroup()
	{
		if (this.inTransaction)
		{
			this.database.endTransaction(true);
		}
		// count is not reset here.
		this.inTransaction = false;
	}
}
}

/*
 * Declares the namespace that holds the abstract MySQL database manager base.
 */
namespace Main.DatabaseManager
{
	public abstract class BaseMySQLDatabaseManagerType
	{
        protected BaseMySQLDatabaseManagerType()
		{

		}
	}
}

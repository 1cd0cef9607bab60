/*
 * A response type whose entity kind is fixed to mySQL through the base constructor.
 */
using Common;
using Common.DataObject;

namespace Main.DatabaseManager {
    public class MySqlResponseType : MyAbstractResponseType {
        public MySqlResponseType() : base(EntityTypeEnum.mySQL) { }
    }
}

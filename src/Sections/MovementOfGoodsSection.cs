/*
 * Loads every MovementOfGoods row, with no filter, and has each one load its own children before
 * the list is returned, so callers can write the results without further loading.
 */
using Dapper;
using Helper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Sections
{
    class MovementOfGoodsSection
    {
        private static string sqlConnection = DBHelper.getConnectionString();
        public static List<MovementOfGoods> processMovementOfGoodsInfo()
        {
            using (IDbConnection cnn = new SqlConnection(sqlConnection))
            {
                List<MovementOfGoods> movementOfGoodsList = cnn.Query<MovementOfGoods>("SELECT * FROM DocumentosdeMovimentaçãodeMercadorias.MovementOfGoods").ToList();
                foreach (var o in movementOfGoodsList)
                {
                    // Runs while this connection is still open. Each child opens a separate
                    // connection for its own query.
                    o.processChild();
                }
                return movementOfGoodsList;
            }
        }
    }
}

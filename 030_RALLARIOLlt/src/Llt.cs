using System;
using System.Linq;
using System.Data.SqlClient;

namespace RALLARIO.Llt
{
    /// <summary>
    /// Encapsulates preconfigured methods for evaluation of LLT parameters depending on current salt.
    /// </summary>
    public class Llt
    {
        /// <summary>
        /// Evaluates the LLT result.
        /// </summary>
        /// <param name="mask">The licensed mask.</param>
        /// <param name="ver">The LLT-ab-min version.</param>
        /// <param name="cstring">The connection string to currently used DB.</param>
        /// <returns>Evaluated LLT result holding boolean flags of LLT parameters.</returns>
        public static LltResult GetLltResult(int mask, int ver, string cstring)
        {
            // licensed db version requirement
            bool curr = false;
            // licensed llt-ab version requirement
            bool server = false;
            // license features mask requirement
            bool total = false;

            // These defaults decide the result when a read fails. A missing server version leaves
            // 0, which fails any positive ver. A missing mask leaves -1, which fails the feature
            // check unless mask is 0.
            int currentDbVersion = 0;
            int apsVersion = 0;
            int normMask = -1;
            SqlConnection con = new SqlConnection(cstring);
            con.Open();
            SqlCommand select = new SqlCommand(
                "SELECT [Hodnota] FROM [Promenne] WHERE [Nazev] = @Nazev", con);
            select.Parameters.AddWithValue("@Nazev", "APSServerDBVersion");
            try
            {
                // The cast throws when no row matches, because ExecuteScalar then returns null, or
                // when the value is not an int. The catch rethrows, so an unreadable DB version
                // reaches the caller as an exception.
                currentDbVersion = (int)select.ExecuteScalar();
            }
            catch
            {
                throw;
            }
            select.Parameters["@Nazev"].Value = "Verze";

            try
            {
                // Failures are swallowed here, so an unreadable server version silently leaves
                // apsVersion at 0.
                apsVersion = (int)select.ExecuteScalar();
            }
            catch { }

            select.Parameters["@Nazev"].Value = "Var_0";
            try
            {
                object r0 = select.ExecuteScalar();
                // A missing row or any non-int value leaves normMask at -1, which skips the mask
                // comparison below.
                if (r0 is int)
                {
                    normMask = (int)r0;
                }
            }
            catch
            {
            }

            select.Parameters.Clear();

            con.Close();

            // Both versions are compared against the same minimum ver.
            server = apsVersion >= ver;
            curr = currentDbVersion >= ver;

            // A zero mask requests no features, so it passes regardless of what the database
            // stores.
            if(mask == 0)
            {
                total = true;
            }
            else if(normMask > -1)
            {
                // simulate fingerprint of what is lacking from the NAME_mask record out of full pitch
                // eg 1015 & ~2015 | 2015
                int zeroCheck = mask ^ Int32.MaxValue;
                zeroCheck = zeroCheck | normMask;
                // from the fingerprint, extract the overhang
                total = Int32.MaxValue == (zeroCheck ^ mask);               
            }

            return new LltResult(server, curr, total);
        }
    }
}

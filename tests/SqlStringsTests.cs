/*
 * Checks by reflection the text held in SqlStrings. It reads every public static field as a
 * string, then checks three things: that each INSERT's column list matches its value list, that
 * each {0} prefix placeholder sits directly before a table name, and that MigrateZarf filters by
 * INCKEYNO.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace Dorlevel.EFatura.DataObjects.Tests
{
    /// <summary>
    /// The rules that SqlStrings' summary states, over all of its fields.
    /// </summary>
    public class SqlStringsTests
    {
        static string[] Statements()
        {
            // Every public static field is cast to string, so a field of another type would throw
            // InvalidCastException here.
            return typeof(SqlStrings).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(field => (string)field.GetValue(null)).ToArray();
        }

        [Fact]
        public void EveryInsert_KeepsItsColumnsAndValuesInTheSameCountAndOrder()
        {
            string[] inserts = Statements().Where(sql => sql.TrimStart().StartsWith("INSERT")).ToArray();
            Assert.NotEmpty(inserts);
            foreach (string sql in inserts)
            {
                // Neither list may contain ")", so an INSERT with a function call inside its
                // parentheses fails this match.
                Match lists = Regex.Match(sql, @"\(([^)]*)\)\s*VALUES\s*\(([^)]*)\)");
                Assert.True(lists.Success, sql);
                // For "(A, B) VALUES (@A, @B)", columns become ["@A","@B"], which must equal the
                // values in the same order.
                string[] columns = lists.Groups[1].Value.Split(',').Select(column => "@" + column.Trim()).ToArray();
                string[] values = lists.Groups[2].Value.Split(',').Select(value => value.Trim()).ToArray();
                Assert.Equal(columns, values);
            }
        }

        [Fact]
        public void Prefix_StandsRightBeforeTheTableName()
        {
            foreach (string sql in Statements().Where(sql => sql.Contains("{0}")))
            {
                string filled = string.Format(sql, "DORLEVEL..");
                // For example, "FROM {0}FATURA" becomes "FROM DORLEVEL..FATURA" and counts once; a
                // {0} anywhere else leaves the counts unequal.
                Assert.Equal(Regex.Matches(sql, @"\{0\}").Count, Regex.Matches(filled, @"(INTO|FROM|JOIN|UPDATE|TABLE)\s+DORLEVEL\.\.[A-Z]").Count);
            }
        }

        [Fact]
        public void MigrateZarf_UpdatesOnlyTheListedEnvelope()
        {
            // A ZARFID can repeat under other branches and types: only the INCKEYNO that
            // GetToBeMigratedEnvelopes lists picks one row.
            Assert.EndsWith(" WHERE INCKEYNO=@INCKEYNO", SqlStrings.MigrateZarf);
        }
    }
}

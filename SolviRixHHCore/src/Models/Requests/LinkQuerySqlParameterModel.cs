/*
 * Pairs an sqlName with a parameters list that starts empty, so items can be added at once.
 */
using System.Collections.Generic;
using SolviRix.HH.API.Models;

namespace SolviRix.HH.Core.Models.Requests
{
    public class LinkQuerySqlParameterModel
    {
        public string sqlName { get; set; }
        public List<MyDynamicParameter> parameters = new List<MyDynamicParameter>();
    }
}

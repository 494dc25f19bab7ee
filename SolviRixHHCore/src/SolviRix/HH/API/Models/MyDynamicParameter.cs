/*
 * Describes one named database parameter that holds its value as a string, together with a DbType
 * and a direction.
 */
using System;
using System.Data;

namespace SolviRix.HH.API.Models;
public class MyDynamicParameter
{
    /// <summary>
    /// When only a name and a value are passed, the parameter is an input of DbType.String.
    /// </summary>
    public MyDynamicParameter(string name, string value, DbType dbType = DbType.String, ParameterDirection direction = ParameterDirection.Input)
    {
        this.name = name;
        this.value = value;
        this.direction = direction;
        this.dbType = dbType;
    }

    public string name { get; set; }
    public string value { get; set; }
    public DbType dbType { get; set; }
    public ParameterDirection direction { get; set; }
}

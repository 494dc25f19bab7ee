/*
 * Declares an empty class with no members, fields or behaviour.
 */
namespace SolviRix.HH.Core.Helpers;
public class ClassUnit
{
}

/*
 * Declares a ucBaseRow subclass that adds no members of its own.
 */
namespace WpfApp1
{
    class ClassNerkhRow : ucBaseRow
    {

    }
}

/*
 * An entity with an integer id and a validity flag.
 */
namespace Framework.Model
{
    public interface IEntity
    {
        int Id { get; set; }

        bool IsValid { get; set; }
    }
}

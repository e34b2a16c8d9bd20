/*
 * Declares credential checking: isValid reports whether a user's login matches stored records.
 */
using Model.Entities;

namespace Model.Abstract
{
    public interface IUsuarioRepository
    {
        bool isValid(Usuario usuario);
    }
}

/*
 * Saves, returns and deletes the works description text.
 */
using System;

namespace Altelio
{
    public interface IDescripcionTrabajosListener
    {
        void SaveDescripcion(String descripcion);
        String GetDescription();
        void DeleteDescription();
    }
}

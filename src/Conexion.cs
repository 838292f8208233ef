using System;

namespace VigiaWS
{
    /// <summary>
    /// Envuelve la consulta programada en Vigia (using). No abre ninguna base de datos.
    /// </summary>
    public class Conexion : IDisposable
    {
        public void Dispose()
        {
        }
    }
}

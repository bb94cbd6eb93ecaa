/*
 * Holds the operator menu kinds; COMPLETO is the only value.
 */
namespace Componentes
{
    public static class Enumerador
    {
        public enum menuOperador
        {
            COMPLETO
        }
    }
}

using System;
using System.Collections.Generic;
using System.Reflection;

namespace ERP_Frontend.Shared.Utilities
{
    /// <summary>
    /// Carries the logged-in user and the context of a failing method so the error can be reported
    /// as one record.
    /// </summary>
    public class ClientException : Exception
    {
        //Nombre de Usuario logeado en ese momento
        public string Usuario { get; set; }

        //Mensaje de error dado por exception que lo atrapa
        public string Message { get; set; }
        
        //Fuente que genero el error
        public string Source { get; set; }
        
        //Tipo de error
        public string Error { get; set; } 
        
        //Resumen de método que provoco el error
        public string Stack { get; set; }
        
        //Lista de los parametros pasado en el método que fallo
        public ParameterInfo[] Parameters { get; set; }
       
        public override string ToString()
        {
            // Parameters is an array, so the interpolation shows its type name rather than the
            // individual parameters.
            return $"Usuario: {Usuario} | Mensaje: {Message} | Source: {Source} | Error: {Error} | Stack: {Stack} | Parameters: {Parameters}";
        }
    }
}

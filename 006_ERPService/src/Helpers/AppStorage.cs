using System.Collections.Generic;
using System.Security.Claims;

namespace ERP_Service.Helpers
{
    public class AppStorage : Interfaces.IAppStorage
    {
        string Interfaces.IAppStorage.TOKENKEY { get => "TOKENKEY"; }

        private Dictionary<string, object> storage = new Dictionary<string, object>();
                
        /// <summary>
        /// Almacena un nuevo elemento en un diccionario temporal o lo actualiza en caso de que ya exista.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Set(string key, object value)
        {
            if (storage.ContainsKey(key))
            {
                storage[key] = value;
            }
            else
            {
                storage.Add(key, value);
            }
        }

        /// <summary>
        /// Método encargado de eliminar un elemento de un diccionario temporal.
        /// </summary>
        /// <param name="key"></param>
        public void RemoveFromStorage(string key)
        {
            if (!storage.ContainsKey(key))
            {
                //No existe el elemento a remover.
            }
            else
            {
                storage.Remove(key);
            }
        }

        /// <summary>
        /// Retorna un objeto con base a la key indicada.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object? Get(string key)
        {
            if (!storage.ContainsKey(key))
            {
                return null;
            }
            else
            {
                return storage[key];
            }
        }

        /// <summary>
        /// Método encargado de remover todos los elementos de un diccionario temporal.
        /// </summary>
        public void Clear()
        {
            storage.Clear();
        }

        /// <summary>
        /// Retorna un int con base a una llave indicada.
        /// </summary>
        /// <param name="claimType"></param>
        /// <returns></returns>
        public int GetInt(string claimType)
        {
            var value = Get(claimType)?.ToString() ?? "";
            int.TryParse(value, out int elInt);
            return elInt;
        }

        /// <summary>
        /// Retorna un string con base a una llave indicada.
        /// </summary>
        /// <param name="claimType"></param>
        /// <returns></returns>
        public string GetString(string claimType)
        {
            var value = Get(claimType)?.ToString() ?? "";
            return value;
        }
    }
}

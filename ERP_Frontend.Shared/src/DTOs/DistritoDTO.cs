/*
 * Identifies a district by the combined province, canton and district numbers, each marked as a
 * key, with a name of up to 30 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public class DistritoDTO
{
    [Key]
    public int IdProvincia { get; set; }
    [Key]
    public int IdCanton { get; set; }
    [Key]
    public int IdDistrito { get; set; }
    [StringLength(30)]
    public string Nombre { get; set; } = null!;
}

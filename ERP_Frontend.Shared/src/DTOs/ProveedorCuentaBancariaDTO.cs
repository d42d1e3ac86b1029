namespace ERP_Frontend.Shared.DTOs;

using System;
using System.ComponentModel.DataAnnotations;

public class ProveedorCuentaBancariaDTO
{

  public int IdCuenta  { get; set; }
  public int IdProveedor  { get; set; }
  
  [StringLength(50)]
  public string Cuenta
  {
    get {
      return _cuenta;
    }
    set {
      // Any assignment marks the row edited, even with an unchanged value.
      _cuenta = value;
      _hasChanges = true;
    }
  }

  [StringLength(50)]
  public string Descripcion
  {
    get {
      return _descripcion;
    }
    set {
      _descripcion = value;
      _hasChanges = true;
    }
  }
  public DateTime FechaRegistro  { get; set; }

  private string _cuenta = "";
  private string _descripcion;
  private bool _hasChanges = false;

  public bool validLine
  {
    get {
      // Descripcion starts null, so a fresh row stays invalid until both are set.
      return !string.IsNullOrEmpty(Cuenta) &&
             !string.IsNullOrEmpty(Descripcion);
    }
  }
  public bool newLine
  {
    get {
      return IdCuenta <= 0;
    }
  }

  public bool hasChanges
  {
    get {
      // New rows never report edits; only a row with positive IdCuenta can.
      return !newLine && _hasChanges;
    }
    set {
      _hasChanges = value;
    }
  }

}

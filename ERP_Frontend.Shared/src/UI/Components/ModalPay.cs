using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.FilterBuilder;
using ERP_Frontend.Shared.Interfaces;
using ERP_Frontend.Shared.UI.Components.Modal;
using ERP_Frontend.Shared.UI.Interfaces;
using ERP_Frontend.Shared.UI.Utilities;
using ERP_Frontend.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using System.Security.Claims;

namespace ERP_Frontend.Shared.UI.Components;

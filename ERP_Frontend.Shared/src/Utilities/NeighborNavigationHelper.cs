/*
 * Finds the id of the record next to or before currentId for a "next" or "previous" command. It
 * looks first within the ids of the page already loaded. At a page edge it moves
 * paginationState.start one page forward or back and calls fetchPage. Because fetchPage is called
 * right after start moves, it must load the page that paginationState then describes. A flip that
 * finds records keeps the new start, and a flip that finds none restores it. A result of 0 means
 * no neighbor.
 */
using ERP_Frontend.Shared.Constants;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace ERP_Frontend.Shared.Utilities
{
    public static class NeighborNavigationHelper
    {
        public static long FindNeighborId(List<long> currentPageIds, long currentId, string command, PaginationRequest paginationState, Func<List<long>> fetchPage)
        {
            if (command != "next" && command != "previous")
            {
                return 0; // Invalid command
            }

            if (!currentPageIds.Any())
            {
                return 0; // No items available
            }

            int index = currentPageIds.IndexOf(currentId);
            // Zero doubles as "not found": ids of 0 or below never count as a neighbor and fall
            // through to the page-flip logic.
            long neighborId = 0;

            if (index >= 0)
            {
                if (command == "next" && index < currentPageIds.Count - 1)
                {
                    neighborId = currentPageIds[index + 1];
                }
                else if (command == "previous" && index > 0)
                {
                    neighborId = currentPageIds[index - 1];
                }
            }

            // If we found a neighbor, return it
            if (neighborId > 0)
            {
                return neighborId;
            }

            // Flip pages
            int oldStart = paginationState.start ?? 0;
            // A null or non-positive length falls back to 10. Example: start 20, length 10,
            // current id last on the page: next sets start to 30 and returns the first id fetched.
            int pageSize = paginationState.length ?? 10;
            if (pageSize <= 0) pageSize = 10;

            if (command == "next" && (index == currentPageIds.Count - 1 || index == -1))
            {
                // Go to next page
                paginationState.start = oldStart + pageSize;
                var newIds = fetchPage();

                if (newIds.Any())
                {
                    neighborId = newIds.First();
                }
                else
                {
                    // Restore paginationState if no new items are found
                    paginationState.start = oldStart;
                    if (index == -1 && currentPageIds.Any()) 
                        neighborId = currentPageIds.First(); // Fallback
                }
            }
            else if (command == "previous" && (index == 0 || index == -1))
            {
                // Go to previous page
                if (oldStart > 0)
                {
                    // Math.Max keeps start from going negative: start 5 with length 10 moves to 0.
                    int prevStart = Math.Max(0, oldStart - pageSize);
                    paginationState.start = prevStart;
                    var newIds = fetchPage();

                    if (newIds.Any())
                    {
                        neighborId = newIds[Math.Min(newIds.Count, oldStart - prevStart) - 1];
                    }
                    else
                    {
                        paginationState.start = oldStart;
                        if (index == -1 && currentPageIds.Any()) 
                            neighborId = currentPageIds.First();
                    }
                }
                else if (index == -1 && currentPageIds.Any())
                {
                     neighborId = currentPageIds.First();
                }
            }

            return neighborId;
        }
    }
}

/*
 * Database contract for calendar events: open a default or named store and close it, add one or a
 * list, remove by symbol or by event, rename an instrument from an old name to a new one,
 * defragment, and load all, by symbol, by event date, or by update date.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public interface ICalendarFinancialServer
    {
        void Open();
        void Open(string database);
        void Close();
        void AddCalendarEvent(CalendarEvents calendarEvent);
        void AddCalendarEvent(List<CalendarEvents> calendarEvent);
        void RemoveCalendarEvent(string symbol);
        void RemoveCalendarEvent(CalendarEvents calendarEvent);
        void ChangeInstrument(string oldName, string newName);
        void Defragment();
        List<CalendarEvents> LoadCalendarEvents();
        List<CalendarEvents> LoadCalendarEvents(string symbol);
        List<CalendarEvents> LoadCalendarEvents(DateTime eventdate);
        List<CalendarEvents> LoadCalendarEventsUpdate(DateTime updatedDate);
    }
}

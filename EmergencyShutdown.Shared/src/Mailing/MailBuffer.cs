/*
 * Collects mail events in a static, thread-safe queue shared by all callers. Add logs each item
 * and enqueues it, with the item stamped with the local time it was created. Clear drains every
 * queued item into a list in the order the items were added.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace EmergencyShutdown.Shared.Mailing
{
	public class MailBuffer
	{
		public struct Item
		{
			public MailDefinitionFactory.MailEvent MailEvent { get; }
			public object MailObject { get; }
			public DateTime PostedAt { get; }

			public Item(MailDefinitionFactory.MailEvent mailEvent, object mailObject)
			{
				MailEvent = mailEvent;
				MailObject = mailObject;
				PostedAt = DateTime.Now;
			}
		}

		private static readonly ConcurrentQueue<Item> _mailBuffer = new ConcurrentQueue<Item>();

		public static void Add(Item item)
		{
			try
			{
				LogHandler.Log.Debug($"New mail posted: {item.MailEvent}");
				_mailBuffer.Enqueue(item);
			}
			catch (Exception e)
			{
				// Failures are logged and not rethrown, so the caller posting a mail does not
				// receive an exception.
				LogHandler.Log.Error($"Failed to add mail to buffer: {e}");
			}
		}

		public static List<Item> Clear()
		{
			var mails = new List<Item>();

			// Items added by other threads while the queue is being drained may be returned by
			// this call or left for the next one.
			while (_mailBuffer.TryDequeue(out var mailItem))
			{
				mails.Add(mailItem);
			}

			return mails;
		}
	}
}

// Stand-in for Thought.vCards.vCard: the data of one contact card.
using System;
using System.Collections.Generic;

namespace Thought.vCards
{
    /// <summary>
    /// Holds only part of the library's vCard. Properties such as Organization, Nicknames and
    /// Photos have no counterpart here.
    /// </summary>
    public class vCard
    {
        public vCard()
        {
            DeliveryAddresses = new List<vCardDeliveryAddress>();
            EmailAddresses = new List<vCardEmailAddress>();
            Phones = new List<vCardPhone>();
            Websites = new List<vCardWebsite>();
            Notes = new vCardNoteCollection();
        }

        public string ProductId { get; set; }

        public string UniqueId { get; set; }

        public DateTime? RevisionDate { get; set; }

        public string FamilyName { get; set; }

        public string GivenName { get; set; }

        public string AdditionalNames { get; set; }

        public string NamePrefix { get; set; }

        public string FormattedName { get; set; }

        public string Title { get; set; }

        public DateTime? BirthDate { get; set; }

        public List<vCardDeliveryAddress> DeliveryAddresses { get; private set; }

        public List<vCardEmailAddress> EmailAddresses { get; private set; }

        public List<vCardPhone> Phones { get; private set; }

        public List<vCardWebsite> Websites { get; private set; }

        public vCardNoteCollection Notes { get; private set; }
    }
}

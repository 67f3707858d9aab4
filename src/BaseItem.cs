/*
 * Defines an observable tree model: a base item carries a name and an expanded flag and raises
 * change notifications, a family adds an observable list of members, and a collection of families
 * fills itself with sample data. Setters raise PropertyChanged only when the value really changes,
 * so bound views refresh without redundant events. The collection builds all of its content in its
 * constructor.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace SilverlightApplication1
{
    #region Interface INotifyPropertyChanged

    public class BaseItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Every new item starts as "New Name" and collapsed; object initializers run after this
        /// constructor and replace these defaults.
        /// </summary>
        public BaseItem()
        {
            Name = "New Name";
            IsExpanded = false;
        }

        #region Public Properties

        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                // The comparison skips the event when the same value is assigned, e.g. setting
                // IsExpanded to false on a fresh item raises nothing.
                if (isExpanded != value)
                {
                    isExpanded = value;
                    OnNotifyPropertyChanged("IsExpanded");
                }
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnNotifyPropertyChanged("Name");
                }
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// Notify Property Changed Event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Private Variables

        /// <summary>
        /// Backing fields hold null and false until the constructor assigns them through the
        /// setters, which raise events before anyone can have subscribed.
        /// </summary>
        private string name;
        private bool isExpanded;

        #endregion

        #region Private Methods

        /// <summary>
        /// This method has to be called to raise notify event for INotifyPropertyChanged
        /// </summary>
        private void OnNotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event field is null, so raising is skipped.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
    #endregion

    public class Family : BaseItem
    {
        public Family()
        {
            // Members is created here so the Add calls in Families work; its setter can still
            // replace the list without raising any notification.
            Members = new ObservableCollection<Member>();
        }

        ObservableCollection<Member> members;
        public ObservableCollection<Member> Members
        {
            get { return members; }
            set { members = value; }
        }
    }

    public class Families : ObservableCollection<Family>
    {
        public Families()
        {
            // Only the first family starts expanded; the second keeps the default of false.
            Family simpsons = new Family() { Name = "Simpsons", IsExpanded = true };
            Member m1 = new Member() { Name = "Homer" };
            Member m2 = new Member() { Name = "Marge" };
            Member m3 = new Member() { Name = "Bart" };
            Member m4 = new Member() { Name = "Lisa" };
            Member m5 = new Member() { Name = "Maggie" };

            simpsons.Members.Add(m1);
            simpsons.Members.Add(m2);
            simpsons.Members.Add(m3);
            simpsons.Members.Add(m4);
            simpsons.Members.Add(m5);

            this.Add(simpsons);

            Family flanders = new Family() { Name = "Flanders" };
            Member f1 = new Member() { Name = "Ned" };
            Member f2 = new Member() { Name = "Maude" };
            Member f3 = new Member() { Name = "Todd" };
            Member f4 = new Member() { Name = "Rod" };

            flanders.Members.Add(f1);
            flanders.Members.Add(f2);
            flanders.Members.Add(f3);
            flanders.Members.Add(f4);

            this.Add(flanders);
        }
    }

    public class Member : BaseItem
    {
        public Member()
            : base()
        { }


    }
}

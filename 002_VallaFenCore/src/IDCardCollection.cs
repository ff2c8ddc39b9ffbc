using System;
using System.Collections.Generic;
using System.Collections;

namespace VallaFen.Core
{
    /// <summary>
    /// Typed list of IDCard on CollectionBase. Duplicate entries are not prevented.
    /// </summary>
    public class IDCardCollection : CollectionBase
    {
        public IDCardCollection()
        {
        }

        /// <summary>
        /// Prida kartu do kolekce
        /// </summary>
        /// <param name="item">karta</param>
        /// <returns>index v kolekci</returns>
        public int Add(IDCard item)
        {
            this.List.Add(item);

            // IndexOf finds the first equal entry, so re-adding an instance that is already
            // present returns its earlier index.
            return this.IndexOf(item);
        }

        /// <summary>
        /// Odstrani kartu z kolekce
        /// </summary>
        /// <param name="item">karta</param>
        public void Remove(IDCard item)
        {
            this.List.Remove(item);
        }
 
        /// <summary>
        /// Odstrani kartu z kolekce
        /// </summary>
        /// <param name="index">karta urcena indexem v kolekci</param>
       public void Remove(int index)
        {
            // Removes the first entry equal to the one at index, which may be a different slot if
            // duplicates exist.
            this.List.Remove(this.List[index]);
        }

        /// <summary>
        /// Prida kolekci karet do kolekce karet
        /// </summary>
        /// <param name="collection">kolekce karet</param>
        public void Append(IDCardCollection collection)
        {
            foreach (IDCard card in collection)
                this.List.Add(card);
        }

        /// <summary>
        /// Zjisti, zda kolekce obsahuje zadanou kartu
        /// </summary>
        /// <param name="item">karta</param>
        /// <returns>true - obsahuje, jinak false</returns>
        public bool Contains(IDCard item)
        {
            return this.List.Contains(item);
        }

        /// <summary>
        /// Updates card data in the card collection
        /// </summary>
        /// <param name="card">Reference to the updated card</param>
        /// <returns>'true' if card data was updated, 'false' otherwise</returns>
        public bool Update(IDCard card)
        {
            // Replaces the first card with the same Id by the given instance. Returns false and
            // adds nothing if no card matches.
            for (int i = 0; i < this.List.Count; i++)
                if ((this.List[i] as IDCard).Id == card.Id)
                {
                    this.List[i] = card;
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Returns index of the Card with the id <paramref name="id"/>
        /// </summary>
        /// <param name="id">Card id</param>
        /// <returns>index of the Card in the collection if exists, otherwise -1</returns>
        public int IDCard(int id)
        {
            // Linear search by Id. Returns -1 if no card matches.
            for (int i = 0; i < this.Count; i++)
            {
                if ((this.List[i] as IDCard).Id == id)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Indexer
        /// </summary>
        /// <param name="index">index karty v kolekci</param>
        /// <returns>karta</returns>
        public IDCard this[int index]
        {
            get
            {
                return this.List[index] as IDCard;
            }
        }

        /// <summary>
        /// Zjisti index zadane instance v kolekci
        /// </summary>
        /// <param name="item">karta</param>
        /// <returns>index karty v kolekci (veci tohoto typu)</returns>
        public int IndexOf(IDCard item)
        {
            return this.List.IndexOf(item);
        }

        /// <summary>
        /// Returns the first card with equal code bytes, or null. Every stored card's Code must be
        /// non-null.
        /// </summary>
        public IDCard FindCode(IDCardCode code)
        {
            foreach (IDCard card in this.List)
                if (card.Code.CompareTo(code) == 0)
                    return card;
            return null;
        }

        /// <summary>
        /// Card with the specified <paramref name="Id"/>
        /// </summary>
        /// <param name="Id">Card Id</param>
        /// <returns>Card if exists, otherwise null</returns>
        public IDCard ContainsCardID(int Id)
        {
            foreach (IDCard card in this.List)
                if (card.Id == Id)
                    return card;
            return null;
        }
    }
}

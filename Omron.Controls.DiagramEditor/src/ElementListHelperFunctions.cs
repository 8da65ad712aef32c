using System;
using System.Collections.Generic;
using System.Drawing;
using Omron.Controls.DiagramEditor.InterfaceImplementations;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// Class which are used by a DiagramEditor inorder to help manage groups of elements as well as
    /// provide other functionality.
    /// </summary>
    internal class ElementListHelperFunctions
    {
        /// Method for removing elements from an elementCollection which are locked or
        /// pinned in place.
        /// <params>List<IDiagramElement> Elements the elements to check for locked
        /// elements in.
        /// </params>
        internal static void RemoveLockedAndPinnedElements(List<IDiagramElement> Elements)
        {
            // Locked and pinned elements are gathered first and removed afterwards, because
            // removing from Elements while enumerating it would throw InvalidOperationException.
            List<IDiagramElement> removeElement = new List<IDiagramElement>();

            //find the elements in the group that are locked and/or pinned
            foreach (IDiagramElement el in Elements)
            {
                if (el.Locked || el.Pinned)
                {
                    removeElement.Add(el);
                }
            }

            //for those elements, remove all connections from the group may be connections
            foreach (IDiagramElement el in removeElement)
            {
                // Every connector touching a locked or pinned element is detached and dropped from
                // the group too, so no connector is left pointing at an element that is not part
                // of the group.
                foreach (IDiagramContact c in el.Contacts)
                {
                    // The connectors are copied out first because DisconnectConnector removes them
                    // from c.Connectors, which is the list being walked.
                    List<IDiagramConnector> remCon =
                        new List<IDiagramConnector>();
                    foreach (IDiagramConnector con in c.Connectors)
                    {
                        remCon.Add(con);
                    }

                    foreach (IDiagramConnector con in remCon)
                    {
                        DisconnectConnector(con);
                        // Removing a connector that is not in Elements is a no-op, so connectors
                        // that were never part of the group are just disconnected.
                        Elements.Remove(con);
                    }
                }

                //finally remove the element from the group
                Elements.Remove(el);
            }
        }

        /// <summary>
        /// Method for disconnecting a range of connections and making
        /// them orphans.
        /// </summary>
        /// <params>IDiagramConnector connector the connector to disconnect
        /// </params>
        internal static void DisconnectConnector(IDiagramConnector connector)
        {
            // Starts true and is ANDed with each Remove result, so it stays true only if every
            // non-null endpoint really held the connector.
            bool allRemoved = true;
            if (connector.FromContact != null)
            {
                allRemoved &= connector.FromContact.Connectors.Remove(connector);
            }

            if (connector.ToContact != null)
            {
                allRemoved &= connector.ToContact.Connectors.Remove(connector);
            }

            // This fallback dereferences FromContact, so it relies on FromContact being non-null
            // whenever a Remove call has failed.
            if (!allRemoved)
            {
                //if for some reason the connection was only partially cleared,
                //tell the contact to clear itself in its entirety
                connector.FromContact.DestroyConnection(
                    connector.ToContact);
            }
        }

        /// <summary>
        /// Copies a group of elements (including connectors) all in an
        /// atomic operation.
        /// Connectors with valid endpoints are only copied if both endpoints can
        /// be successfully copied.
        /// </summary>
        /// <params>List<IDiagramElement> elements the elements to copy
        /// </params>
        /// <returns>List<IDiagramElement> the copied elements
        /// </returns>
        internal static List<IDiagramElement>
            CopyElements(List<IDiagramElement> elementsToCopy)
        {
            // Connectors are set aside here and copied only after every non-connector, since their
            // new endpoints must point at contacts of the copies.
            List<IDiagramElement> orphans = new List<IDiagramElement>();

            //first copy any elements that aren't connectors and store the
            //copied elements away for future processing
            Dictionary<IDiagramElement, IDiagramElement> copyTable =
                new Dictionary<IDiagramElement, IDiagramElement>();
            List<IDiagramElement> newElements = new List<IDiagramElement>();
            foreach (IDiagramElement element in elementsToCopy)
            {
                if (element is IDiagramConnector)
                {
                    orphans.Add(element);
                    continue;
                }

                // An element whose Clone returns null is skipped and left out of copyTable, so
                // connectors attached to it cannot find both endpoints.
                IDiagramElement el =
                    (IDiagramElement)element.Clone();
                if (el == null)
                {
                    continue;
                }

                // Maps each original element to its copy so a contact found on an original can be
                // turned into the contact at the same index on the copy.
                copyTable[element] = el;

                newElements.Add(el);
            }

            //now hook up any connections between the elements that we just copied
            foreach (IDiagramConnector con in orphans)
            {
                IDiagramContact fromContact = con.FromContact;
                IDiagramContact toContact = con.ToContact;
                // Stays null unless the from-end belongs to a copied element; the connector is
                // copied only when it is set.
                IDiagramElement relatedElement = null;
                bool FilledFromContact = false;
                bool FilledToContact = false;

                //figure out which copied elements the old endpoints of the
                //connector belong to and make sure to grab the same contacts
                //on the copied elements
                foreach (IDiagramElement el in copyTable.Keys)
                {
                    foreach (IDiagramContact contact in el.Contacts)
                    {
                        if (con.FromContact != null && contact.ID == con.FromContact.ID)
                        {
                            int index = el.Contacts.
                                IndexOf(contact as DiagramContact);
                            relatedElement =
                                copyTable[el];
                            fromContact = relatedElement.Contacts[index];
                            FilledFromContact = true;
                        }
                        else if (con.ToContact != null && contact.ID == con.ToContact.ID)
                        {
                            int index = el.Contacts.
                                IndexOf(contact as DiagramContact);
                            toContact =
                                copyTable[el].Contacts[index];
                            FilledToContact = true;
                        }
                    }

                    //this bit of code is a little hackish but needed to make sure
                    //that we determine if the connection needs to move with target
                    //element.
                    con.FullMoving = FilledFromContact && FilledToContact;
                    con.Reposition();
                }

                //copy the actual connection with the new endpoints
                if (fromContact != null && toContact != null &&
                    relatedElement != null && FilledToContact)
                {
                    IDiagramConnector newconnector = fromContact.MakeConnection(toContact);
                    if (newconnector != null)
                    {
                        newconnector.FullMoving = con.FullMoving;
                        newElements.Add(newconnector);
                    }
                }
            }

            return newElements;
        }

        /// <summary>
        /// Is the contact good and do I keep it
        /// </summary>
        /// <params>IDiagramContact contact, List<IDiagramElement> goodElements
        /// </params>
        /// <returns>bool yes or no
        /// </returns>
        internal static bool IsGoodContact(IDiagramContact contact, List<IDiagramElement> goodElements)
        {
            // Null entries in goodElements are skipped; a contact counts as good when an element
            // in the list has a contact with the same ID.
            foreach (IDiagramElement element in goodElements)
            {
                if (element != null)
                {
                    foreach (IDiagramContact cont in element.Contacts)
                    {
                        if (contact.ID == cont.ID)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// If it's possible applies an location offset to all the elements in a list
        /// </summary>
        /// <params>List<IDiagramElement> elements the list
        /// ,Point offset the offset
        /// </params>
        /// <returns>void
        /// </returns>
        internal static void OffsetElementsLocation(List<IDiagramElement> elements,
            Point offset)
        {
            //go through the elements to make sure that moving them by the
            //given offset is possible
            foreach (IDiagramElement el in elements)
            {
                if (el.Location.X + offset.X < 0 || el.Location.Y + offset.Y < 0)
                {
                    return;
                }
            }

            //Move the elements if there is no problem.
            foreach (IDiagramElement el in elements)
            {
                // For example, Location (10, 5) with offset (-3, 2) becomes (7, 7); an offset of
                // (-11, 0) on that element cancels the move for every element.
                el.Location = new Point(el.Location.X + offset.X,
                    el.Location.Y + offset.Y);
                el.Invalidate();
            }
        }

        /// <summary>
        /// Repositions the connectors attached to each of the given elements
        /// </summary>
        /// <params>List<IDiagramElement> elementsToReposition the elements whose connectors move
        /// ,List<IDiagramElement> elementCollection the elements to search for connectors
        /// </params>
        /// <returns>void
        /// </returns>
        internal static void RepositionElementsConnectors(List<IDiagramElement> elementsToReposition,
            List<IDiagramElement> elementCollection)
        {
            foreach (IDiagramElement el in elementsToReposition)
            {
                RepositionElementConnectors(el, elementCollection);
            }
        }

        /// <summary>
        /// Repositions the connectors attached to the contacts of an element
        /// </summary>
        /// <params>IDiagramElement el the element whose connectors move
        /// ,List<IDiagramElement> elements the elements to search for connectors
        /// </params>
        /// <returns>void
        /// </returns>
        internal static void RepositionElementConnectors(IDiagramElement el,
            List<IDiagramElement> elements)
        {
            // Connectors have no contacts of their own to move, so they are skipped, as is a null
            // element.
            if (el == null || el is IDiagramConnector)
            {
                return;
            }

            // Scans the whole elements list for each contact, so the cost is contacts times
            // elements.
            foreach (IDiagramContact contact in el.Contacts)
            {
                foreach (IDiagramElement element in elements)
                {
                    IDiagramConnector con = element as IDiagramConnector;
                    // Compares contacts by reference, so only connectors joined to these very
                    // contact objects are repositioned.
                    if (con != null &&
                        (con.FromContact == contact || con.ToContact == contact))
                    {
                        con.Reposition();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the full moving flag to false for all connections in list of elements
        /// </summary>
        /// <params>List<IDiagramElement> elements
        /// </params>
        /// <returns>void
        /// </returns>
        internal static void RemoveFullMovingFlag(List<IDiagramElement> elements)
        {
            //clear all full moving flags
            foreach (IDiagramElement el in elements)
            {
                IDiagramConnector con = el as IDiagramConnector;
                if (con != null)
                {
                    con.FullMoving = false;
                }
            }
        }
    }
}

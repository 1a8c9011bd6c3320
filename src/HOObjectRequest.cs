/*
 * Groups the copies of one requested item with the customer slots waiting on it.
 */
using System.Collections.Generic;
using UnityEngine;

public class HOObjectRequest {
    public List<HOObject> items;
    public HOObjectType type;
    public List<int> custIndex; 
    
    public HOObjectRequest() {
        items = new List<HOObject>();
        custIndex = new List<int>();
    }
}

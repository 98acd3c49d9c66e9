/*
 * Holds string keys for tour variables: the tour API url, the tour activation label and a
 * no-license entry.
 */
namespace shared.valderen.track.tour.variableresolver
{
using java.lang;
using System;

    public class TourVariableResolverConstants : ObjectJava
    {
        /* keys for url variables */
        public const  String TOUR_API_URL = "tourapi";

        public const  String TOUR_ACTIVATE_LABEL = "touractivate.label";
        public const  String TOUR_NO_LICENSE = "tour.nolicense";
    }
}

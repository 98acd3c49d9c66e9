namespace dradevex {
}

namespace dradevex.net {
}
